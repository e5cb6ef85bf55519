/*
 * Runs one level. It sets the countdown length from the saved level, hands driving between the
 * excavator and the truck, and shows the pause, game-over and level-complete dialogs. Start finds
 * both vehicles by name and stores them in static fields that LevelManager reads. SandPicker calls
 * ActivateTruck after the last load. SandTruck later sends LevelComplete by message, and that
 * method counts deliveries against SandPicker.pickingCount. Every dialog freezes the game two
 * seconds later through setTimeScale, and Continue cancels a pending freeze.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnitySampleAssets.Cameras;
using UnitySampleAssets.Vehicles.Car;


public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// These fields are static so LevelManager can move the vehicles without holding a reference.
	/// Start fills them from scene objects found by name.
	/// </summary>
	public static GameObject PlayerTruck;
	public static GameObject PlayerExcavator = null;
	public GameObject ControlsExcavator,ControlsTruck;
	public GameObject[] endArrow;
	public Transform excavator,truck;
	public GameObject storyTeller;
	public GameObject btnNext;
	bool loadFlag;
	/// <summary>
	/// Counts LevelComplete messages. The level ends when this count equals
	/// SandPicker.pickingCount.
	/// </summary>
	int successfulyPlaced;
	Animator animationCanvas;
	Text txtTimer;
	
	// Use this for initialization
	void Start () 
	{
		storyTeller.SetActive(false);
		Time.timeScale = 1;
		AudioListener.pause = false;
		GSSdk.Instance.HideBanner();
		GSSdk.Instance.LogScreen("Play level: " + Preferences.Instance.Level);
		txtTimer = GameObject.Find("txtTimer").GetComponent<Text>();
		// Calls timer once per second, starting two seconds after the scene loads.
		InvokeRepeating("timer",2,1);
		PlayerExcavator  = GameObject.Find("PlayerExcavator");
		PlayerTruck = GameObject.Find("PlayerTruck");
		animationCanvas = GameObject.Find("CarTiltControlWithButtons").GetComponent<Animator>(); 
		ActivateExcavator();
		// Seconds allowed for each level. Any level outside 1 to 5 gets 400.
		switch(Preferences.Instance.Level)
		{
			case 1:
				txtTimer.text = "120";
				break;
			case 2:
				txtTimer.text ="170";
				break;
			case 3:
				txtTimer.text = "220";
				break;
			case 4:
				txtTimer.text = "270";
				break;
			case 5:
				txtTimer.text = "420";
				break;
			default:
				txtTimer.text = "400";
				break;
		}
	}

	//Timer countdown method, called every second.
	void timer()
	{
		// The remaining time is kept only in the label text, which is parsed and rewritten on each
		// tick. Example: when the label reads "0", the next tick gives -1, which stops the repeat
		// and shows game over, so the label stays at "0".
		int time = int.Parse(txtTimer.text);
		time--;
		if(time < 0)
		{		
			CancelInvoke("timer");
			GameOver();
		}
		else
		txtTimer.text = time.ToString();
	}

	// Update is called once per frame
	void Update () 
	{
		Debug.Log("Sand picking count: " + SandPicker.pickingCount);

		// The story prompt shows only while the excavator is within 10 units of the truck.
		float distance = Vector3.Distance(excavator.position,truck.position);
		if(distance < 10)
		{
			storyTeller.SetActive(true);
		}
		else
		{
			storyTeller.SetActive(false);
		}

	}

	void GameOver()
	{
		animationCanvas.Play("dialGameOver 0");
		// Time stops two seconds later, so the dialog animation first plays at normal speed.
		StartCoroutine("setTimeScale",2f);
	}

	public void ActivateExcavator()
	{
		GameObject.Find("Car Camera Rig").GetComponent<AutoCam>().SetTarget(PlayerExcavator.transform.FindChild("CamTarget"));
		ResetControls();
		// The camera switches now. Input and on-screen controls switch half a second later, in
		// LateActivatorExcavator.
		Invoke ("LateActivatorExcavator", 0.5f);
	}
	
	public void ActivateTruck()
	{
		// endArrow needs one entry per level, indexed by Level minus 1.
		endArrow[Preferences.Instance.Level-1].SetActive(true);
		GameObject.Find("Start").SetActive(false);
		storyTeller.SetActive(false);
		GameObject.Find("Car Camera Rig").GetComponent<AutoCam>().SetTarget(PlayerTruck.transform.FindChild("CamTarget"));
		ResetControls();
		Invoke ("LateActivatorTruck", 0.5f);
	}
	
	void ResetControls() 
	{
		// Puts every Scrollbar in the scene back at its midpoint, 0.5, before the other vehicle
		// takes over.
		Scrollbar[] scollbars = FindObjectsOfType(typeof(Scrollbar)) as Scrollbar[]; 
		foreach(Scrollbar scb in scollbars)
		{
			scb.value = 0.5f;
		}
	}
	
	void LateActivatorExcavator()
	{
		PlayerTruck.GetComponent<CarUserControl>().enabled = false; 
		// The parked truck gets a drag of 5. While it is driven, the drag is 0.7.
		PlayerTruck.rigidbody.drag = 5; 
		ControlsTruck.SetActive(false);
		PlayerExcavator.GetComponent<CarUserControl>().enabled = true;
		ControlsExcavator.SetActive(true);
	}
	
	void LateActivatorTruck()
	{
		PlayerExcavator.GetComponent<CarUserControl>().enabled = false; 
		ControlsExcavator.SetActive(false);
		PlayerTruck.GetComponent<CarUserControl>().enabled = true;
		PlayerTruck.rigidbody.drag = 0.7f; 
		ControlsTruck.SetActive(true);
	}

	public void Paused()
	{
		animationCanvas.Play("dialPause");
		StartCoroutine("setTimeScale",2f);
	}
	
	public void Continue()
	{
		// Cancels a pending setTimeScale, so resuming is not followed by a freeze.
		StopAllCoroutines();
		Time.timeScale = 1;
		AudioListener.pause = false;
		animationCanvas.Play("dialPauseOut"); 
	}
	
	/// <summary>
	/// Shared by pause, game over and level complete. It waits t seconds of scaled time, then sets
	/// the time scale to 0, calls ShowSequence(2) and pauses audio.
	/// </summary>
	IEnumerator setTimeScale(float t)
	{
		yield return new WaitForSeconds(t);
		Time.timeScale = 0;
		GSSdk.Instance.ShowSequence(2);
		AudioListener.pause = true;
	}
	
	void UnloadTruckHere()
	{

	}

	void LevelComplete()
	{
		if(Preferences.Instance.Level == 5)
		{
			btnNext.SetActive(false);
		}
		successfulyPlaced++;
		Debug.Log("receiving lvl complete");
		// Example: on level 3 pickingCount is 2, so the second LevelComplete message ends the
		// level.
		if(successfulyPlaced == SandPicker.pickingCount)
		{
			Debug.Log("Level Finished");
			 animationCanvas.Play("levelCompleteAnim");
			StartCoroutine("setTimeScale",2f);
			GameObject.Find("btnPaused").SetActive(false);
			// The next level is unlocked only when the player is on the highest unlocked level,
			// and never beyond 5.
			if(Preferences.Instance.Level == Preferences.Instance.LevelUnlock)
			{
				if(Preferences.Instance.Level < 5)
				Preferences.Instance.LevelUnlock +=1;
			}
		}
	}

	public void btnMenu()
	{
		Application.LoadLevel(0);
	}

	public void btnRetry()
	{
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Reloads scene 1 with the next level number. btnNext is hidden on level 5 by LevelComplete.
	/// </summary>
	public void btnNextLevel()
	{
		if(Preferences.Instance.Level<6)
		{
			Preferences.Instance.Level+=1; 
		}
		Application.LoadLevel(1);
	}

	public void Truck()
	{
		ActivateTruck();
	}

	public void Excavator()
	{
		ActivateExcavator();
	}

	}
