/*
 * Shows a message and its display board the first time something enters this trigger, and switches
 * on the board's Follow display. Leaving hides only the message and re-arms the trigger.
 */
using UnityEngine;

public class PromptMessage : MonoBehaviour {

    public GameObject DisplayBoardObj;

    public GameObject MessageObj;

    private bool trigerActive = true;
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (trigerActive)
        {
            MessageObj.SetActive(true);
            DisplayBoardObj.SetActive(true);
            DisplayBoardObj.GetComponent<Follow>().DisplayOn = true;
            trigerActive = false;
        }

    }

    public void OnTriggerExit2D(Collider2D other)
    {
        MessageObj.SetActive(false);
        trigerActive = true;
    }
}
