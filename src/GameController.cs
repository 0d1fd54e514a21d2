/*
 * Start resets one run's state, and the other methods pause the game, return to the menu or show
 * an interstitial ad; Awake puts the instance in a static field for other scripts.
 */
using UnityEngine;
using ChartboostSDK;

public class GameController : MonoBehaviour
{
	public static GameController gameController;

	public void Awake()
	{
		gameController = this;
	}

	void Start()
	{
		// Each run begins afresh.
		GameData.gData.isGameOver = false;
		GameData.gData.GamePause = false;
		GameData.gData.GameCoin = 0;
		GameData.gData.GameDistance = 0;
		Time.timeScale = 1;
	}

	public void PauseGame()
	{
		GameData.gData.GamePause = true;
		Time.timeScale = 0;
	}

	public void LoadMainMenu()
	{
		// Time is restored first, since a timeScale of 0 left from a pause would carry over to the
		// menu.
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public void DisplayInterstitalAd()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}
}
