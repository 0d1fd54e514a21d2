/*
 * Sells coin packs through the Prime31 IAP wrapper and grants coins for rewarded videos, keeping
 * the shared GameData.gData.TotalCoin and its label in step. Start shows the current total and
 * asks the store for product data for both id lists. The four InAppN button handlers first check
 * that the device reports a LAN or carrier connection, then start a consumable purchase whose
 * callback adds that pack's coins. Offline, they show NoNetworkDisplay and log an analytics
 * failure instead. Awake subscribes to Chartboost's rewarded-video completion event and OnDestroy
 * removes that subscription, so completed videos add coins only while this component exists.
 */
using UnityEngine;
using Prime31;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;
using Analytics;

public class InAppPurchaseScript : MonoBehaviour {

    public Text TotalCoinText;

	public GameObject NoNetworkDisplay;

	public GameObject NoVideoDisplay;

    // iOS product ids, these must match what you have in iTunesConnect
    string[] iosIds = new string[]
        {
            "F1.100dd", "F1.500dd", "F1.1000dd", "F1.2000dd"
			
        };



    // Android product ids, these must match what you have in the Google Play dev console
    string[] androidIds = new string[]
        {
            "f1.100dd","f1.400dd","f1.1600dd","f1.2000dd"
			
        };


    void Start()
    {
        // Concatenating with string.Empty turns the int total into text; the same pattern
        // refreshes the label after every coin change below.
        TotalCoinText.text = string.Empty + GameData.gData.TotalCoin;
        // request our product data from the store
        IAP.requestProductData(iosIds, androidIds, productList =>
        {
            // product data is now available! we can call restoreCompletedTransactions or start a purchase.
            Debug.Log("Unity Product list received");
            Prime31.Utils.logObject(productList);
        });


    }

    public void InApp1()
    {
        // This id matches the first entry of androidIds.
        string productId = "f1.100dd";

        // Only a LAN/Wi-Fi or carrier connection counts as online, and NotReachable goes to the
        // else branch. Unity reports only the connection type, so a purchase can still fail and
        // reach the error branch of the callback.
        if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
                ||(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)) { 

            // The result arrives asynchronously. productId is captured by the lambda, so the log
            // lines name the pack that was requested.
            IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
            {
                Debug.Log("Unity purchasing product " + productId + " result: " + didSucceed);
                if (didSucceed)
                {
                    Debug.Log("Unity purchase productId: " + productId);
                    // Coins are granted only when didSucceed is true; a failed purchase changes
                    // nothing but the log.
                    GameData.gData.TotalCoin += 100;
                    TotalCoinText.text = string.Empty + GameData.gData.TotalCoin; 
                }
                else
                {
                    Debug.Log("Unity purchase error: " + error);
                }
            });

		} else {
			NoNetworkDisplay.SetActive (true);
			// No purchase is started. The attempt is recorded as PurchaseEvent with
			// Internet=Failure.
			MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("PurchaseEvent", new Dictionary<string, string> {
				{
					"Internet",
					"Failure"
				}
			});
		}

    
    }

    /// <summary>
    /// Same flow as InApp1 for f1.400dd, granting 500 coins on success.
    /// </summary>
    public void InApp2()
    {
        string productId = "f1.400dd";

        if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
            ||(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)) { 

            IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
            {
                Debug.Log("Unity purchasing product " + productId + " result: " + didSucceed);
                if (didSucceed)
                {
                    Debug.Log("Unity purchase productId: " + productId);
                    GameData.gData.TotalCoin += 500;
                    TotalCoinText.text = string.Empty + GameData.gData.TotalCoin; 
                }
                else
                {
                    Debug.Log("Unity purchase error: " + error);
                }
            });

		} else {
			NoNetworkDisplay.SetActive (true);
			MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("PurchaseEvent", new Dictionary<string, string> {
				{
					"Internet",
					"Failure"
				}
			});
		}



    }

    /// <summary>
    /// Same flow as InApp1 for f1.1600dd, granting 1000 coins on success.
    /// </summary>
    public void InApp3()
    {
        string productId = "f1.1600dd";

        if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
            ||(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)) { 

            IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
            {
                Debug.Log("Unity purchasing product " + productId + " result: " + didSucceed);
                if (didSucceed)
                {
                    Debug.Log("Unity purchase productId: " + productId);
                    GameData.gData.TotalCoin += 1000;
                    TotalCoinText.text = string.Empty + GameData.gData.TotalCoin; 
                }
                else
                {
                    Debug.Log("Unity purchase error: " + error);
                }
            });

		} else {
			NoNetworkDisplay.SetActive (true);
			MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("PurchaseEvent", new Dictionary<string, string> {
				{
					"Internet",
					"Failure"
				}
			});
		}

    
    }

    /// <summary>
    /// Same flow as InApp1 for f1.2000dd, granting 5000 coins on success.
    /// </summary>
    public void InApp4()
    {
        string productId = "f1.2000dd";

        if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
            ||(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)) { 

            IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
            {
                Debug.Log("Unity purchasing product " + productId + " result: " + didSucceed);
                if (didSucceed)
                {
                    Debug.Log("Unity purchase productId: " + productId);
                    GameData.gData.TotalCoin += 5000;
                    TotalCoinText.text = string.Empty + GameData.gData.TotalCoin; 
                }
                else
                {
                    Debug.Log("Unity purchase error: " + error);
                }
            });

		} else {
			NoNetworkDisplay.SetActive (true);
			MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("PurchaseEvent", new Dictionary<string, string> {
				{
					"Internet",
					"Failure"
				}
			});
		}


    }

    public void Awake()
    {
        ChartboostEventListener();
    }


    /// <summary>
    /// No coins are given here. showRewardedVideo only starts playback, and the 50-coin reward
    /// comes later through didCompleteRewardedVideo.
    /// </summary>
    public void WatchVideo()
    {

		if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
			||(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)) { 

			Debug.Log (" Internet Available -> Video Ad");

			// If no rewarded video is cached for the default location, NoVideoDisplay is shown and
			// a failure event is logged instead.
			if (Chartboost.hasRewardedVideo(CBLocation.Default))
			{
				Chartboost.showRewardedVideo(CBLocation.Default);
				// The Success event is logged as soon as playback is requested, before the video
				// is watched.
				MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("V4VCevent", new Dictionary<string, string> {
					{
						"VideoAd",
						"Success"
					}
				});
			}
			else 
			{
				NoVideoDisplay.SetActive (true);
				MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("V4VCevent", new Dictionary<string, string> {
					{
						"VideoAd",
						"Failure"
					}
				});
			}

		} else {
			// Unlike the purchase handlers, this offline case logs no analytics event.
			Debug.Log (" No internet");
			NoNetworkDisplay.SetActive (true);
		}

    
      

    }

    /*Event data to award virtual currency/consumable items included in the video ad unit's play-through*/ 
    private void OnV4VCResult(bool success, string name, int amount)
    {
        if (success) //Virtual Currency successfully awarded
        {
            // A fixed 50 is added whatever amount says; amount and name appear only in the log.
            GameData.gData.TotalCoin += 50;
            TotalCoinText.text = string.Empty + GameData.gData.TotalCoin;
            Debug.Log("Awarded " + amount + " " + name);
        }
    }

    /// <summary>
    /// This runs from Awake, so the handler is attached before any video can be shown. It pairs
    /// with the removal in OnDestroy.
    /// </summary>
    void  ChartboostEventListener() {
        // Listen to reward video events
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

    }

    void OnDestroy()
    {
        // Chartboost's event is static. Without this removal it would keep referencing this
        // destroyed component and call into it.
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }

    /// <summary>
    /// The reward value passed by Chartboost is ignored; each completed video adds a fixed 50
    /// coins.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int reward) {
        GameData.gData.TotalCoin += 50;
        TotalCoinText.text = string.Empty + GameData.gData.TotalCoin;
        Debug.Log("Awarded 50 star.");
    }

    /// <summary>
    /// This polls once per frame until a Unity Ads placement is ready, then shows it. It adds 50
    /// coins as soon as Show returns, with no completion callback.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        Advertisement.Show();
        GameData.gData.TotalCoin += 50;
        TotalCoinText.text = string.Empty + GameData.gData.TotalCoin;
        Debug.Log("Awarded 50 star.");

    }
}
