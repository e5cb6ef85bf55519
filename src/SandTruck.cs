/*
 * Reports one delivery. The first sandInCircle contact clears flag, and two seconds later
 * LevelComplete is sent to the GameManager object.
 */
using UnityEngine;
using System.Collections;

public class SandTruck : MonoBehaviour 
{
	public  bool flag = true; //needs to be true by default
	void OnTriggerEnter(Collider other)
	{
		Debug.Log("sand collided with : " + other.name);
		if(flag)
		{
			if(other.gameObject.tag == "sandInCircle")
			{
				StartCoroutine(wait());
				Debug.Log("Sending lvl complete");
				flag = false;
			}
		}
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("GameManager").SendMessage("LevelComplete");

	}
}
