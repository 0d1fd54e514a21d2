/*
 * Terms screen buttons: Disagree logs the choice and quits, Agree stores and saves the accepted
 * flag before logging, and Term and Policy open the documents online or show NoNetworkDisplay
 * without a network.
 */
using UnityEngine;
using System.Collections.Generic;
using Analytics;

public class TermPolicyScript : MonoBehaviour 
{
	public GameObject NoNetworkDisplay;
	
	public void Awake()
	{
		
	}

	public void Disagree()
	{
		// Logged before quitting, since Application.Quit ends the app and nothing after it can be
		// relied on.
		MonoSingleton<Flurry>.Instance.LogEvent ("TermConditionEvent", new Dictionary<string, string>() {{"TermCondition", "Disagree"}});
		Application.Quit ();
	}

	public void Agree()
	{
		GameData.gData.TermPolicyAccept = true;
		GameData.gData.SaveGameStoreProperties ();
		MonoSingleton<Flurry>.Instance.LogEvent ("TermConditionEvent", new Dictionary<string, string>() {{"TermCondition", "Agree"}});
	}

	public void Term()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Application.OpenURL("http://www.telbevan.com/terms-of-use/");	
		}
		else
		{
			Debug.Log (" No internet");
			NoNetworkDisplay.SetActive(true);
		}
	}

	public void Policy()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Application.OpenURL("http://telbevan.com/privacypolicy.html");	
		}
		else
		{
			Debug.Log (" No internet");
			NoNetworkDisplay.SetActive(true);
		}
	}
}
