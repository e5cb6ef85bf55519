/*
 * Counts excavator loads. Touching a sand-tagged collider fills the bucket, and touching
 * _sandReceiver with a full bucket drops the load into the trailer. After the level's last load,
 * GameManager switches to the truck.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandPicker : MonoBehaviour {

	public GameObject sandInExcavator;
	public List<Transform> sandInTrailer = new List<Transform>();
	/// <summary>
	/// Starts at 1, so the comparison counts the drop in progress. Example: with pickingCount 2,
	/// the first drop raises this to 2 and the second drop calls ActivateTruck.
	/// </summary>
	int itemsPicked = 1;
	public static int pickingCount = 1;
	int[] pickingList = {1,2,2,3,3};
	int placedCount;
	bool flagIsPicked;
	GameManager gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		pickingCount = pickingList[Preferences.Instance.Level-1];
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.gameObject.name);
		if(other.gameObject.name == "_sandReceiver")
		{
			if(flagIsPicked)
			{
				flagIsPicked = false;
				// placedCount stops at the number of trailer sand objects, so any drop beyond that
				// count shows nothing new.
				if(placedCount < sandInTrailer.Count)
				{
					placedCount++;
				}
				for(int i = 0; i < placedCount; i ++)
				{
					sandInTrailer[i].gameObject.SetActive(true);
				}
				sandInExcavator.SetActive(false);
				
				if(itemsPicked < pickingCount)
				{
					itemsPicked++;
				}
				else
				{
					gameManager.ActivateTruck();
				}
			}
		}

		if(other.gameObject.tag == "sand")
		{
			sandInExcavator.SetActive(true);
			flagIsPicked = true;
		}
	}
}
