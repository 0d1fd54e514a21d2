/*
 * Escape returns to the main menu once the game is over; otherwise it opens the pause panel and
 * pauses, unless the game is already paused.
 */
using UnityEngine;

public class ExitFromGamePlay : MonoBehaviour
{
    public GameObject PausePanel;

	void Update () 
	{
		if(Input.GetKey ("escape"))
		{
			if (GameData.gData.isGameOver)
			{
				GameController.gameController.LoadMainMenu();
			}
			else if (!GameData.gData.GamePause)
			{
				PausePanel.SetActive (true);
				GameController.gameController.PauseGame();
			}
		}
	}
}
