/*
 * Buttons that open external store listings when the device reports Wi-Fi or mobile data, and
 * otherwise show NoNetworkDisplay instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLinkScript : MonoBehaviour 
{
	public GameObject NoNetworkDisplay;
	public void GotoEraser () 
	{
		// Reachability only reports an available route, not a working connection, so the page may
		// still fail to load; only NotReachable shows the no-network panel.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvevia.golite");	
		}
		else
		{
			Debug.Log (" No internet");
			NoNetworkDisplay.SetActive(true);
		}
	}	

	public void GotoPinball () 
	{
		// Same check and fallback as GotoEraser, with a different listing.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvevia.pinball5in1");
		}
		else
		{
			Debug.Log (" No internet");
			NoNetworkDisplay.SetActive(true);
		}
	}	

	public void GotoHurry () 
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixvevia.hurrypotter");	
		}
		else
		{
			Debug.Log (" No internet");
			NoNetworkDisplay.SetActive(true);
		}
	}	

    public void GotoBrainy(){
        
    }

    public void GotoBlind(){
        
    }
}
