/*
 * Drives the main menu by playing Animator states in response to button callbacks and the escape
 * key. A level is started by saving its number in Preferences and loading scene 1. Start undoes
 * the frozen time and paused audio that a level's dialogs leave behind, shows the banner and
 * counts menu visits so that the rate prompt appears on every third visit.
 */
using UnityEngine;

public class CanvasMenu : MonoBehaviour 
{
	public Animator mainMenuAnim;
	public GameObject pleaseWait;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GSSdk.Instance.ShowBanner();
		GSSdk.Instance.ShowSequence(0);
		GSSdk.Instance.LogScreen("Main menu");
		mainMenuAnim.Play("MainMenuAnim");
		pleaseWait.SetActive(false);		
		// RateUs counts menu visits and is saved at once. Example: after the third visit it is 3,
		// 3 % 3 is 0, so RateUsAnim plays after MainMenuAnim.
		Preferences.Instance.RateUs++;
		if(Preferences.Instance.RateUs % 3 == 0)
		{
			mainMenuAnim.Play("RateUsAnim");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("escape"))
		{
			mainMenuAnim.Play("ExitAnim");
		}
	}

	public void btnBackToMenu()
	{
		mainMenuAnim.Play("MainMenuAnim");
	}

	public void Play()
	{
		mainMenuAnim.Play("SelectionAnim");
		GSSdk.Instance.ShowSequence(1);
	}

	public void Help()
	{
		mainMenuAnim.Play("HelpAnim");
	}

	public void CloseHelp()
	{
		mainMenuAnim.Play("MainMenuAnim");
	}

	public void MoreFun()
	{
		Application.OpenURL(GSSdk.Instance.MoreFunURL());
	}

	public void Rate()
	{
		Application.OpenURL(GSSdk.Instance.RateUsURL());
		mainMenuAnim.Play("RateUsOut");
		mainMenuAnim.Play("MainMenuAnim");
	}

	public void Exit()
	{
		mainMenuAnim.Play("ExitAnim");
	}

	public void YesExit()
	{
		Application.Quit();
	}

	public void NoExit()
	{
		mainMenuAnim.Play("MainMenuAnim");
	}

	public void Later()
	{
		mainMenuAnim.Play("MainMenuAnim");
	}
	/// <summary>
	/// _1 to _5 differ only in the level number: each shows the wait overlay, saves the level and
	/// loads scene 1, where GameManager reads the level.
	/// </summary>
	public void _1()
	{
		pleaseWait.SetActive(true);
		Preferences.Instance.Level = 1;
		Application.LoadLevel(1);
	}
	public void _2()
	{
		pleaseWait.SetActive(true);
		Preferences.Instance.Level = 2;
		Application.LoadLevel(1);
	}
	public void _3()
	{
		pleaseWait.SetActive(true);
		Preferences.Instance.Level = 3;
		Application.LoadLevel(1);
	}
	public void _4()
	{
		pleaseWait.SetActive(true);
		Preferences.Instance.Level = 4;
		Application.LoadLevel(1);
	}
	public void _5()
	{
		pleaseWait.SetActive(true);
		Preferences.Instance.Level = 5;
		Application.LoadLevel(1);
	}
}
