/*
 * Shows the unloadHere marker while a sandInCircle object is inside the trigger. It hides the
 * marker on exit, or three seconds after showing it.
 */
using UnityEngine;
using System.Collections;

public class TaskCheckTrigger : MonoBehaviour 
{
	public GameObject unloadHere;
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "sandInCircle")
		{
			Debug.Log("i am in D in");
			unloadHere.SetActive(true);
			// OnTriggerStay runs every physics step, so a fresh three-second hide timer starts
			// each time.
			StartCoroutine(wait());
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "sandInCircle")
		{
			Debug.Log("i am in D Out");
			unloadHere.SetActive(false);
		}
	}
	//wait waiting
	IEnumerator wait()
	{
		yield return new WaitForSeconds(3f);
		unloadHere.SetActive(false);
	}
}
