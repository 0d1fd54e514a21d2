/*
 * Mirrors this component's enabled state onto BonanzaDisplay, showing it on enable and hiding it
 * on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayBonanzaScript : MonoBehaviour 
{
	public GameObject BonanzaDisplay;
	public void OnEnable()
	{
		BonanzaDisplay.SetActive (true);
	}
	
	public void OnDisable()
	{
		BonanzaDisplay.SetActive (false);
	}
}
