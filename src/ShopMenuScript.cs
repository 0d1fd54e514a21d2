/*
 * Shop screen that shows coin and shield totals on enable, reveals its content after 0.1 s, and
 * sells shields for coins through GetShield.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using Prime31;
using Analytics;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class ShopMenuScript : MonoBehaviour 
{
	public Text TotalCoinText;
	public Text ShieldDisplayText;
	public GameObject DisplayInsufficientCoinMsg;
	public GameObject contentGobj;

	public void Start ()
	{
		contentGobj.SetActive (false);
	}

	public void OnDisable()
	{
		contentGobj.SetActive (false);
	}
	
	public void OnEnable ()
	{
		StartCoroutine (EaseShow ());
		TotalCoinText.text = String.Empty + GameData.gData.TotalCoin;
		ShieldDisplayText.text = String.Empty + GameData.gData.Shield;
	}
	
	public void GetShield(int NumofShield)
	{
		// Prices: 2 shields cost 80 and 5 cost 200; any other count costs 50, e.g. 1 shield for
		// 50.
		int CoinReqShield = 50;
		if (NumofShield == 2)
		{
			CoinReqShield = 80;
		}
		else if (NumofShield == 5)
		{
			CoinReqShield = 200;
		}
		else
		{
			CoinReqShield = 50;
		}
		
		// With 300 coins, buying 5 leaves 100 coins and adds 5 shields; below the price nothing
		// changes and the message shows.
		if (GameData.gData.TotalCoin >= CoinReqShield)
		{
			GameData.gData.Shield = GameData.gData.Shield+NumofShield;
			GameData.gData.TotalCoin = GameData.gData.TotalCoin-CoinReqShield;
			ShieldDisplayText.text = String.Empty + GameData.gData.Shield;
			TotalCoinText.text = String.Empty + GameData.gData.TotalCoin;		
		}
		else
		{
			DisplayInsufficientCoinMsg.SetActive (true);
		}
		// Saves on both branches, after the purchase attempt.
		GameData.gData.SaveGameStoreProperties ();
	}
	
	IEnumerator EaseShow()
	{
		yield return new WaitForSeconds (0.1f);
		contentGobj.SetActive (true);
	}		
}
