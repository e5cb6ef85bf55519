using UnityEngine;

/// <summary>
/// Immediately loads the scene at build index 2.
/// </summary>
public class loading : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		Application.LoadLevel(2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
