/*
 * Holds share-related buttons and hides ShareButton on Awake.
 */
using UnityEngine;

public class UIscript : MonoBehaviour
{
    public GameObject ShareButton;
    public GameObject FBbutton;
    public GameObject TWbutton;
    public GameObject GPlusbutton;

    public void Awake(){
        ShareButton.SetActive(false);
    }
}
