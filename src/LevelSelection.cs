/*
 * Locks or unlocks the level buttons from the saved unlock count, and loads the level scene when a
 * level is chosen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	
	public Sprite lockSprite;
	public List<Button> selectionButtons = new List<Button>();
	public Animator mainMenuAnim;
	
	// Use this for initialization
	void Start() 
	{
		// Index 0 is skipped, so the first button is never changed. Button i is unlocked while i
		// is below LevelUnlock. Example: with LevelUnlock 3, buttons 1 and 2 open, and buttons 3
		// and up get the lock sprite.
		for(int i =1; i < selectionButtons.Count; i ++)
		{
			if(i < Preferences.Instance.LevelUnlock)
			{
				selectionButtons[i].enabled = true;
				selectionButtons[i].transform.FindChild("Image").GetComponent<Image>().enabled = false;
			}
			else
			{
				// Disabling the Button component stops clicks, but the object stays visible.
				selectionButtons[i].enabled = false;
				selectionButtons[i].transform.FindChild("Image").GetComponent<Image>().sprite = lockSprite;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown("escape"))
		{
			mainMenuAnim.Play("MainMenuAnim");
		}
	}
	void LateUpdate()
	{
	}
	void BackMainMenu()
	{
		Application.LoadLevel("Environment Selection");
		StartDialog();
	}
	
	/// <summary>
	/// Saves the level, starts the handheld activity spinner and then loads scene 1, where
	/// GameManager reads the level.
	/// </summary>
	void LevelsCommon(int LevelNumber)
	{
		Preferences.Instance.Level = LevelNumber;
		StartDialog();
		Application.LoadLevel(1);
	}
	
	public void Level1()
	{
		LevelsCommon(1);
	}
	
	public void Level2()
	{
		LevelsCommon(2);
	}
	
	public void Level3()
	{
		LevelsCommon(3);
	}
	
	public void Level4()
	{
		LevelsCommon(4);
	}
	
	public void Level5()
	{
		LevelsCommon(5);
	}
	
	public static void StartDialog()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
	}
}
