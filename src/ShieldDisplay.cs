using UnityEngine;
using UnityEngine.UI;

public class ShieldDisplay : MonoBehaviour {


	public Text ShieldDisplayTxt;
	// Use this for initialization
	void Start () {
		ShieldDisplayTxt.text = string.Empty + GameData.gData.Shield;
	}
	
	// Update is called once per frame
	void Update () {

		ShieldDisplayTxt.text = string.Empty + GameData.gData.Shield;
	}
}
