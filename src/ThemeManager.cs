using UnityEngine;

/// <summary>
/// Holds the run's theme: the world theme set in the scene, or DREAM between the dragon gates.
/// </summary>
public class ThemeManager : MonoBehaviour
{
	public BGTheme CurrentTheme;
	private BGTheme WorldTheme;

	public void Awake()
	{
		WorldTheme = CurrentTheme;
	}

	void Update()
	{
		if (GameData.gData.DreamWorldExitGate)
		{
			CurrentTheme = WorldTheme;
		}
		else if (GameData.gData.DreamWorldEntryGate)
		{
			CurrentTheme = BGTheme.DREAM;
			GameData.gData.isDreamWorld = true;
		}
	}

	public void Intiate()
	{
		CurrentTheme = WorldTheme;
		GameData.gData.isDreamWorld = false;
	}
}
