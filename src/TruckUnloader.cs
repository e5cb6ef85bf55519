using UnityEngine;

/// <summary>
/// Announces entry into an unloading zone; the message needs no receiver.
/// </summary>
public class TruckUnloader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "sandUnloading")
		{
			Debug.Log("Place sand here");
			GameObject.Find("GameManager").SendMessage("UnloadTruckHere",SendMessageOptions.DontRequireReceiver);
		}
	}
}
