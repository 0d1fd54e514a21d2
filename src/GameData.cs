/*
 * The single GameData is made on the first read of gData. Its constructor loads the five stored
 * values, while the run fields start at their defaults. SaveGameStoreProperties writes those five
 * back and saves, so changes made since the last call are not kept in PlayerPrefs until it runs.
 */
using UnityEngine;

/// <summary>
/// The game's state, shared by every scene; coins, best distance, shields, sound and terms
/// acceptance are kept in PlayerPrefs.
/// </summary>
public class GameData
{
	static GameData data;

	public static GameData gData
	{
		get
		{
			if (data == null)
				data = new GameData();
			return data;
		}
	}

	public bool GamePause;
	public bool isGameOver;
	public bool Sound;
	public bool isShielded;
	public bool DreamWorldEntryGate;
	public bool isDreamWorld;
	public bool DreamWorldExitGate;
	public bool RespawnPlayer;
	public bool TermPolicyAccept;
	public int BestDistance;
	public int GameDistance;
	public int GameCoin;
	public int TotalCoin;
	public int Shield;

	GameData()
	{
		TotalCoin = PlayerPrefs.GetInt("TotalCoin");
		BestDistance = PlayerPrefs.GetInt("BestDistance");
		Shield = PlayerPrefs.GetInt("Shield");
		// Sound is on when no value was ever stored, since the default asked for is 1.
		Sound = PlayerPrefs.GetInt("Sound", 1) == 1;
		TermPolicyAccept = PlayerPrefs.GetInt("TermPolicyAccept") == 1;
	}

	public void SaveGameStoreProperties()
	{
		PlayerPrefs.SetInt("TotalCoin", TotalCoin);
		PlayerPrefs.SetInt("BestDistance", BestDistance);
		PlayerPrefs.SetInt("Shield", Shield);
		PlayerPrefs.SetInt("Sound", Sound ? 1 : 0);
		PlayerPrefs.SetInt("TermPolicyAccept", TermPolicyAccept ? 1 : 0);
		PlayerPrefs.Save();
	}
}
