/*
 * Runs the fail screen each time it is enabled: it records a new best distance, logs distance and
 * coins, saves, fills the score texts, hides the banner and, after delays, reveals the content and
 * requests an interstitial. Two rewarded-video paths each add 50 coins: a Chartboost completion
 * event subscribed for this object's lifetime, and a Unity Ads video started by
 * WatchVideoforCoins.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;
using Analytics;
using UnityEngine.Advertisements;


public class FailMenuScript : MonoBehaviour {
	public GameObject RespawnDisplay;
	public Text BestDistanceText;
	public Text CurrentScoreText;
	public Text TotalCoinText;
	public GameObject NoNetworkDisplay;
	public GameObject NoVideoDisplay;
	public GameObject contentGobj;
	public AudioSource HitFallFx;
	public AudioSource FailPageFx;

	public void Awake()
	{
		ChartboostEventListener ();
	}


	public void Start ()
	{
		// Content starts hidden; OnEnable reveals it 0.8 s later through EaseShow, and OnDisable
		// hides it again, so each showing repeats the delay.
		contentGobj.SetActive (false);
		RespawnDisplay.SetActive (false);
	}

	public void OnDisable()
	{
		contentGobj.SetActive (false);
	}
	
	public void OnEnable ()
	{
		if (GameData.gData.Sound)
			FailPageFx.Play();
		Invoke ("EaseShow" , 0.8f);
		// Best distance only grows: it is replaced when this run went further, e.g. best 120 and
		// run 150 gives 150, before the save below persists it.
		if (GameData.gData.BestDistance < GameData.gData.GameDistance)
		{
			GameData.gData.BestDistance = GameData.gData.GameDistance;
		}
		MonoSingleton<Flurry>.Instance.LogEvent("DistanceEvent", new Dictionary<string,string>(){{"Distance",String.Empty+GameData.gData.GameDistance}});
		MonoSingleton<Flurry>.Instance.LogEvent("CoinEvent", new Dictionary<string,string>(){{"Coin",String.Empty+GameData.gData.GameCoin}});
		
		GameData.gData.SaveGameStoreProperties ();
		BestDistanceText.text = String.Empty + GameData.gData.BestDistance;
		CurrentScoreText.text = String.Empty + GameData.gData.GameDistance;
		TotalCoinText.text = String.Empty + GameData.gData.TotalCoin;
		Prime31.AdMob.hideBanner(true);
		StartCoroutine (EaseAdShow ());
	}

	void EaseShow()
	{
		contentGobj.SetActive (true);
	}

	IEnumerator EaseAdShow()
	{
		yield return new WaitForSeconds (1.5f);
		GameController.gameController.DisplayInterstitalAd();
	}

	public void WatchVideoforCoins()
	{
		Debug.Log ("WatchVideoforCoins");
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
		// Subscribed in Awake and removed in OnDestroy, so the static event does not keep calling
		// into a destroyed menu.
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}

	void didCompleteRewardedVideo(CBLocation location, int reward) 
	{
		GameData.gData.TotalCoin = GameData.gData.TotalCoin + 50;
		TotalCoinText.text = String.Empty + GameData.gData.TotalCoin;
		Debug.Log ("Awarded 50 star.");
	}

	IEnumerator ShowAdWhenReady() 
	{
		// Polls once per frame until Unity Ads reports a video ready.
		while (!Advertisement.IsReady())
		{
			yield return null; 
		}
		// Coins are paid only for a video watched to the end.
		Advertisement.Show(new ShowOptions { resultCallback = result => {
			if (result != ShowResult.Finished)
				return;
			GameData.gData.TotalCoin = GameData.gData.TotalCoin + 50;
			TotalCoinText.text = String.Empty + GameData.gData.TotalCoin;
			Debug.Log ("Awarded 50 star.");
		}});
	}

	void OnDestroy()
	{
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}
}
