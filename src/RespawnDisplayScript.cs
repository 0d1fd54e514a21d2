/*
 * Runs a respawn offer: a five-second countdown ring that, if nothing happens, hands over to the
 * fail display. The player can respawn by paying 500 coins or by finishing a rewarded video from
 * Chartboost's completion event or Unity Ads; each path sets the shared respawn flag, clears run
 * coins, saves and calls PlayerRespawn.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using ChartboostSDK;
using Prime31;
using UnityEngine.Advertisements;

public class RespawnDisplayScript : MonoBehaviour 
{
	public Button CountDown;
	public Text CountDownTxt;
	public PlayerMovement PlayerScript;
	public GameObject NoNetworkDisplay;
	public GameObject NoVideoDisplay;
	public GameObject PopInsufficientCoin;
	public GameObject FailDisplay;
	private bool ActivateCountdown;
	private float DownTime;
	
	public void Awake()
	{
		ChartboostEventListener ();
	}
	
	
	void Start () 
	{
		Intiate();
	}
	
	public void OnEnable()
	{
		Intiate();
	}

	public void OnDisable()
	{
		ActivateCountdown = false;
	}
	
	/// <summary>
	/// Start and OnEnable both call this, so each showing restarts at 5 with the respawn flag
	/// cleared.
	/// </summary>
	void Intiate()
	{
		ActivateCountdown = true;
		DownTime = 5.0f;
		CountDownTxt.text = "5";
		GameData.gData.RespawnPlayer = false;
	}
	
	void Update () 
	{
		if (ActivateCountdown)
		{
			DownTime = DownTime - Time.deltaTime;
			// Rounds the remaining time up for display, e.g. 4.3 s shows 5 and 0.4 s shows 1.
			int CountDownNum = (int)DownTime+1;

			// The 0.2 s grace below zero keeps 0 on screen briefly before the fail display takes
			// over.
			if (DownTime >= -0.2f)
			{
				// Dividing by 5.1 keeps the ring just short of full at the start; fillAmount
				// clamps to 0..1, so once DownTime goes negative it reads 0 and the text is forced
				// to 0 instead of 1.
				CountDown.image.fillAmount = DownTime/5.1f;
				if (CountDown.image.fillAmount == 0)
				{
					CountDownNum = 0;
				}

				CountDownTxt.text = String.Empty + CountDownNum;
			}
			else
			{
				ActivateCountdown = false;
				FailDisplay.SetActive(true);
			}
		}
	}
	
	public void WatchVideo()
	{
			if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) 
			{
				Debug.Log (" Internet Available -> Video Ad");
				
				StartCoroutine(ShowAdWhenReady());
			}
			else
			{
				Debug.Log (" No internet");
				NoNetworkDisplay.SetActive(true);
			}
	}

	void ChartboostEventListener() 
	{
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}
	
	void didCompleteRewardedVideo(CBLocation location, int reward) 
	{
		ActivateCountdown = false;
		GameData.gData.RespawnPlayer = true;
		GameData.gData.GameCoin = 0;
		GameData.gData.SaveGameStoreProperties ();
		PlayerScript.PlayerRespawn();
		Debug.Log ("Player respawn");
	}

	IEnumerator ShowAdWhenReady() 
	{
		while (!Advertisement.IsReady())
		{
			yield return null; 
		}
		// Only a video watched to the end respawns the player.
		Advertisement.Show(new ShowOptions { resultCallback = result => {
			if (result != ShowResult.Finished)
				return;
			GameData.gData.RespawnPlayer = true;
			GameData.gData.GameCoin = 0;
			GameData.gData.SaveGameStoreProperties ();
			PlayerScript.PlayerRespawn();
			Debug.Log ("Player respawn");
		}});
	}

	void OnDestroy()
	{
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}

	public void RespawnWithCoins()
	{
		// E.g. 650 coins leaves 150 after respawning; 499 only shows the popup.
		if (GameData.gData.TotalCoin >= 500)
		{
			GameData.gData.TotalCoin = GameData.gData.TotalCoin - 500;
			GameData.gData.RespawnPlayer = true;
			GameData.gData.GameCoin = 0;
			GameData.gData.SaveGameStoreProperties ();
			PlayerScript.PlayerRespawn();
		}
		else
		{
			PopInsufficientCoin.SetActive (true);
		}
	}
}
