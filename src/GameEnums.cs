/// <summary>
/// Game-wide codes for background theme, death style, passable colour and menu screens, where
/// enumScreenList.Count sizes screen arrays.
/// </summary>
public enum BGTheme
{
	FOREST = 0,
	DESERT = 1,
	ICE = 2,
	DREAM = 3
}

public enum DEATHSTYLE
{
	NONE = 0,
	HIT = 1,
	FALL = 2,
	JUMPFALL = 3,
	SCREENOUT = 4
}

public enum PASSABLE
{
	NONE = 0,
	RED = 1,
	GREEN = 2,
	BLUE = 3
}

public enum enumScreenList
{
	MainMenuScreen = 0,
	ScoreScreen = 1,
	Count = 2,
	None = 3
}
