/*
 * Escape pauses the game when it is not already paused, by setting the shared pause flag and
 * zeroing the time scale, then shows the quit menu. Its Yes and Cancel buttons log the choice
 * before quitting or resuming.
 */
using UnityEngine;
using System.Collections;
using Analytics;
using System.Collections.Generic;

public class Exit : MonoBehaviour {

	public GameObject menu;

	// Use this for initialization
	void Start () 
	{
		menu.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Display Menu
		if (Input.GetKey("escape") && GameData.gData.GamePause == false)
		{
			GameData.gData.GamePause = true;
			Time.timeScale = 0;
			Menu ();
		}
	}

	public void Menu()
	{
		menu.SetActive(true);			
	}

	public void Yes()
	{
		MonoSingleton<Flurry>.Instance.LogEvent("QuitEvent", new Dictionary<string,string>(){{"Quit","yes"}});
		Application.Quit();
	}

	public void Cancel()
	{
		MonoSingleton<Flurry>.Instance.LogEvent("QuitEvent", new Dictionary<string,string>(){{"Quit","no"}});
		// Time scale goes back to 1 first, since WaitForSeconds in EasePlay counts scaled time and
		// would never finish while it is 0.
		Time.timeScale = 1;
		StartCoroutine (EasePlay());
	}

	IEnumerator EasePlay()
	{
		yield return new WaitForSeconds (0.05f);
		GameData.gData.GamePause = false;
		menu.SetActive(false);
	}
}
