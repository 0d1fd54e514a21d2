/*
 * Exercise the MainMenu scene through host commands and check coins, shields, settings, terms,
 * store, links and quit handling against GameData, UI texts, audio and printed console lines.
 * NewGameData re-creates GameData from what was saved, so asserting after it checks persistence
 * rather than in-memory values.
 */
using UnityEngine;
using Xunit;

public class MainMenuJobs : Play
{
	public MainMenuJobs() : base("MainMenu")
	{
	}

	[Fact]
	public void MenuOpensWithTheSavedCoinsAndShields()
	{
		// Values saved before NewGameData must reappear in the reloaded menu's shop and store
		// texts.
		Data.TotalCoin = 120;
		Data.Shield = 3;
		Data.SaveGameStoreProperties();
		NewGameData();
		Run("load MainMenu", "wait 0.02");
		Assert.True(Playing("MenuMusic"));
		Assert.False(Active("ShareButton"));
		Assert.Equal("120", Text("ShopCoins"));
		Assert.Equal("3", Text("ShopShields"));
		Assert.Equal("120", Text("StoreCoins"));
		Assert.Equal(2, Printed("IAPProduct f1.2000dd"));
	}

	[Fact]
	public void EscapeOpensTheQuitMenuAndCancelClosesItLater()
	{
		// Escape stops time; Cancel restores timeScale at once, but the quit menu closes only
		// between 0.02 and 0.06 s later.
		Run("key escape");
		Assert.True(Active("QuitMenu"));
		Assert.Equal(0, Time.timeScale);
		Run("send Exit Cancel", "wait 0.02");
		Assert.Equal(1, Printed("QuitEvent Quit=no"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("QuitMenu"));
		Run("wait 0.04");
		Assert.False(Active("QuitMenu"));
		Run("send Exit Yes");
		Assert.Equal(1, Printed("QuitEvent Quit=yes\nApplication.Quit"));
	}

	[Fact]
	public void AgreeingToTheTermsIsSavedAndTheirPagesNeedTheNetwork()
	{
		// Agreeing is saved. Both term pages open online, offline shows NoNetwork and opens
		// nothing, so the count stays 2.
		Run("send Terms Agree");
		NewGameData();
		Assert.True(Data.TermPolicyAccept);
		Assert.Equal(1, Printed("TermConditionEvent TermCondition=Agree"));
		Run("send Terms Term", "send Terms Policy");
		Assert.Equal(2, Printed("OpenURL http"));
		Assert.False(Active("NoNetwork"));
		Run("net none", "send Terms Term");
		Assert.True(Active("NoNetwork"));
		Assert.Equal(2, Printed("OpenURL"));
		Run("send Terms Disagree");
		Assert.Equal(1, Printed("TermConditionEvent TermCondition=Disagree\nApplication.Quit"));
	}

	[Fact]
	public void OtherGamesOpenTheirStorePagesOnline()
	{
		// Both lan and carrier count as online, giving 3 store pages.
		Run("send Links GotoEraser", "net carrier", "send Links GotoPinball", "send Links GotoHurry");
		Assert.Equal(3, Printed("OpenURL https://play.google.com/store/apps/details?id="));
		Run("net none", "send Links GotoEraser");
		Assert.True(Active("NoNetwork"));
		Assert.Equal(3, Printed("OpenURL"));
	}

	[Fact]
	public void ShieldsCostTheirPriceAndTooFewCoinsBuyNothing()
	{
		// Prices: 5 shields cost 200 (330 to 130), 2 cost 80 and 1 costs 50 (130 to 0); 49 coins
		// cannot buy one, and 49 coins with 8 shields are what was saved.
		Data.TotalCoin = 330;
		Run("send Shop GetShield 5");
		Assert.Equal(130, Data.TotalCoin);
		Run("send Shop GetShield 2", "send Shop GetShield 1");
		Assert.Equal(0, Data.TotalCoin);
		Assert.Equal(8, Data.Shield);
		Assert.Equal("0", Text("ShopCoins"));
		Assert.Equal("8", Text("ShopShields"));
		Assert.False(Active("InsufficientCoins"));
		Data.TotalCoin = 49;
		Run("send Shop GetShield 1");
		Assert.True(Active("InsufficientCoins"));
		NewGameData();
		Assert.Equal(49, Data.TotalCoin);
		Assert.Equal(8, Data.Shield);
	}

	[Fact]
	public void CoinPacksGoToTheStoreWhichAnswersUnpaid()
	{
		// Each of the four packs reaches the purchase call and fails without coins; offline only
		// the failure event is printed.
		Run("send Store InApp1", "send Store InApp2", "send Store InApp3", "send Store InApp4");
		Assert.Equal(4, Printed("Unity purchase error: "));
		Assert.Equal(0, Data.TotalCoin);
		Run("net none", "send Store InApp2");
		Assert.True(Active("NoNetwork"));
		Assert.Equal(1, Printed("PurchaseEvent Internet=Failure"));
		Assert.Equal(4, Printed("Unity purchasing product"));
	}

	[Fact]
	public void StoreVideoGivesFiftyCoinsOnline()
	{
		Run("send Store WatchVideo");
		Assert.Equal(50, Data.TotalCoin);
		Assert.Equal("50", Text("StoreCoins"));
		Assert.Equal(1, Printed("V4VCevent VideoAd=Success"));
		Run("net none", "send Store WatchVideo");
		Assert.True(Active("NoNetwork"));
		Assert.Equal(50, Data.TotalCoin);
	}

	[Fact]
	public void ButtonSoundAndMusicFollowTheSoundSetting()
	{
		// With sound off neither the button sound nor the menu music plays.
		Data.Sound = false;
		Run("send Menu PlayButtonSound", "send Menu MusicOnOff");
		Assert.False(Playing("ButtonSound"));
		Assert.False(Playing("MenuMusic"));
		Data.Sound = true;
		Run("send Menu PlayButtonSound", "send Menu MusicOnOff");
		Assert.True(Playing("ButtonSound"));
		Assert.True(Playing("MenuMusic"));
	}

	[Fact]
	public void ProgressSavedInOneRunIsThereInTheNext()
	{
		// 100 coins minus 80 for two shields leaves 20; the sound-off setting keeps the menu music
		// silent after reload.
		Data.TotalCoin = 100;
		Data.BestDistance = 700;
		Data.Sound = false;
		Run("send Shop GetShield 2", "send Terms Agree");
		NewGameData();
		Run("load MainMenu", "wait 0.02");
		Assert.Equal(20, Data.TotalCoin);
		Assert.Equal(700, Data.BestDistance);
		Assert.Equal(2, Data.Shield);
		Assert.True(Data.TermPolicyAccept);
		Assert.False(Data.Sound);
		Assert.False(Playing("MenuMusic"));
	}

	[Fact]
	public void BonanzaDisplayShowsWhileItsScriptIsEnabled()
	{
		Assert.True(Active("BonanzaDisplay"));
		Run("send Bonanza SetActive 0");
		Assert.False(Active("BonanzaDisplay"));
		Run("send Bonanza SetActive 1");
		Assert.True(Active("BonanzaDisplay"));
	}
}
