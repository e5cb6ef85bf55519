/*
 * Moves the truck and the excavator to the spawn points for the saved level and shows only that
 * level's placing spot. All three lists are indexed by Level minus 1, so each needs one entry per
 * level. It reads GameManager's static vehicle fields, so GameManager.Start must run before this
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {

	public static Transform TargetTruckSpawn = null;
	public static Transform TargetPlayerSpawn;
	public static Transform TargetPlacingSpawn;

	public List<Transform> truckSpawns = new List<Transform>();
	public List<Transform> playerSpawns = new List<Transform>();
	public List<Transform> placingSpawns = new List<Transform>();

	void Start () 
	{
		Debug.Log(Preferences.Instance.Level);
		// Every truck spawn marker is hidden, including the one in use. Placing spots are also
		// hidden, and only the current one is turned back on below.
		foreach(Transform child in truckSpawns)
		{
			child.gameObject.SetActive(false);
		}

		foreach(Transform child in placingSpawns)
		{
			child.gameObject.SetActive(false);
		}

		TargetTruckSpawn = truckSpawns[Preferences.Instance.Level-1];
		GameManager.PlayerTruck.transform.position = TargetTruckSpawn.position;
		GameManager.PlayerTruck.transform.rotation = TargetTruckSpawn.rotation;

		TargetPlayerSpawn = playerSpawns[Preferences.Instance.Level-1];
		GameManager.PlayerExcavator.transform.rotation = TargetPlayerSpawn.rotation;
		GameManager.PlayerExcavator.transform.position = TargetPlayerSpawn.position;

		placingSpawns[Preferences.Instance.Level-1].gameObject.SetActive(true);
		TargetPlacingSpawn = placingSpawns[Preferences.Instance.Level-1];
	}

	void Update () 
	{

	}
}
