/*
 * Exercise the GamePlay scene through host commands (waits, taps, collisions, triggers, messages,
 * network and ad states) and assert on the scene objects, UI texts, audio, GameData and printed
 * console lines that result. Each fact gets a freshly loaded scene and reset saves from the Play
 * base constructor, so the facts share no state. Timings are chained waits, so an assertion's
 * moment is the sum of all waits before it in that fact, including the 0.02 s load wait.
 */
using UnityEngine;
using Xunit;

public class GamePlayJobs : Play
{
	public GamePlayJobs() : base("GamePlay")
	{
	}

	/// <summary>
	/// Looked up by name on every use, so it always reads the Player object currently in
	/// Scene.objects.
	/// </summary>
	static Transform Player { get { return Find("Player").transform; } }

	[Fact]
	public void RunnerMovesRightAndJumpsOnlyFromTheBase()
	{
		Run("wait 1");
		Assert.True(Player.position.x > 10);
		// Distance text is ten times the whole number of five-unit steps, e.g. x = 12.3 gives
		// (int)2.46 = 2, so "20 m".
		Assert.Equal((int)(Player.position.x / 5) * 10 + " m", Text("DistanceText"));
		// Only the state after the last tap is asserted: touching Base first is what lets the tap
		// act.
		Run("tap 400 240", "collide enter Base", "tap 400 440");
		Assert.Equal(1.6f, Player.localScale.y);
		// A second tap flips the runner: the y scale and gravity both turn negative, and the jump
		// sound and effect start.
		Run("tap 400 240");
		Assert.Equal(-1.6f, Player.localScale.y);
		Assert.Equal(-9, Find("Player").GetComponent<Rigidbody2D>().gravityScale);
		Assert.True(Playing("JumpSound"));
		Assert.True(Active("JumpFx"));
		// JumpFx is switched off again within 0.52 s.
		Run("wait 0.52");
		Assert.False(Active("JumpFx"));
	}

	[Fact]
	public void OnlyAGateOfTheRunnersColourLetsItThrough()
	{
		PlayerMovement runner = Find("Player").GetComponent<PlayerMovement>();
		// Gate pass 1 sets the runner's colour; a gate matching it becomes a trigger to pass,
		// while the other stays solid and only marks isGateTouch.
		Run("send Player SetGatePass 1");
		Assert.Equal(new Color(0.98f, 0.63f, 0.37f), Find("Player").GetComponent<SpriteRenderer>().color);
		Run("trigger enter RedGate");
		Assert.True(Trigger("RedGate"));
		Assert.True(Playing("GateSound"));
		Run("collide enter BlueGate");
		Assert.True(runner.isGateTouch);
		Assert.False(Trigger("BlueGate"));
		// Changing the pass clears the touch flag.
		Run("send Player SetGatePass 3");
		Assert.False(runner.isGateTouch);
	}

	[Fact]
	public void PickedShieldIsUsedAtOnceAndBlocksPassForTenSeconds()
	{
		// The picked shield is spent at once, so the stored count and its text stay 0 while the
		// effect and sound run.
		Run("trigger enter ShieldPickup", "wait 0.02");
		Assert.Equal(0, Data.Shield);
		Assert.True(Active("ShieldFx"));
		Assert.True(Playing("ShieldSound"));
		Assert.Equal("0", Text("ShieldCount"));
		// With the shield on, a block hit turns the block into a trigger and opens no respawn
		// screen.
		Run("collide enter Block", "trigger enter Block", "wait 0.02");
		Assert.True(Trigger("Block"));
		Assert.False(Active("RespawnDisplay"));
		// After ten seconds the effect ends and the pickup object is gone from the scene.
		Run("wait 10");
		Assert.False(Active("ShieldFx"));
		Assert.Null(Find("ShieldPickup"));
	}

	[Fact]
	public void RunsCoinsJoinTheTotalAtDeath()
	{
		// Coins gathered in the run are added at death: 5 saved + 2 picked = 7.
		Data.TotalCoin = 5;
		Run("trigger enter Coin", "trigger enter Coin");
		Assert.True(Playing("StarCollectSound"));
		Assert.Equal(2, Data.GameCoin);
		Run("trigger enter DeadZone", "wait 0.1");
		Assert.Equal(7, Data.TotalCoin);
		Assert.Equal(1, Printed("LostCauseEvent Lost=Fall"));
	}

	[Fact]
	public void HittingABlockKillsAndTheCountdownOpensTheFailScreen()
	{
		// The countdown starts at 5 and drops once a second: "4" after 1.1 s, "0" after 5.1 s, and
		// the fail screen replaces the respawn screen within the next 0.2 s.
		Run("collide enter Block", "wait 0.02");
		Assert.False(Playing("PlayMusic"));
		Assert.Equal(1, Printed("LostCauseEvent Lost=Hit Obstacle"));
		Assert.True(Active("RespawnDisplay"));
		Assert.Equal("5", Text("CountDownText"));
		Run("wait 1.1");
		Assert.Equal("4", Text("CountDownText"));
		Run("wait 4");
		Assert.Equal("0", Text("CountDownText"));
		Assert.False(Active("FailDisplay"));
		Run("wait 0.2");
		Assert.True(Active("FailDisplay"));
		Assert.False(Active("RespawnDisplay"));
	}

	[Fact]
	public void RespawnWithCoinsCostsFiveHundredAndRevivesAtTheDeathPoint()
	{
		// With 0 coins respawning only shows InsufficientCoins; with exactly 500 it costs all 500.
		Run("collide enter Block", "wait 0.02", "send RespawnDisplay RespawnWithCoins");
		Assert.True(Active("InsufficientCoins"));
		Assert.True(Active("RespawnDisplay"));
		Data.TotalCoin = 500;
		float deathX = Player.position.x;
		Run("send RespawnDisplay RespawnWithCoins");
		Assert.Equal(0, Data.TotalCoin);
		Assert.False(Active("RespawnDisplay"));
		Assert.Null(Find("Stage"));
		Assert.Null(Find("DreamStage"));
		// The revived run clears both stages and places a fresh forest start 20 units past the
		// death x, compared to 3 decimal places.
		Assert.Equal(deathX + 20, Find("ForestStart(Clone)").transform.position.x, 3);
		Assert.True(Playing("PlayMusic"));
		Run("wait 0.1");
		Assert.True(Player.position.x > deathX);
		Assert.False(Data.isGameOver);
	}

	[Fact]
	public void RunnerPushedOffTheScreenOrIntoAPassedBlockCanRespawn()
	{
		// Hitting the screen edge and passing into a block without a shield are both deaths that a
		// coin respawn undoes.
		foreach (string death in new[] { "collide enter Edge", "trigger enter Block" })
		{
			Data.TotalCoin = 500;
			Run(death, "wait 0.02");
			Assert.True(Data.isGameOver);
			Run("send RespawnDisplay RespawnWithCoins");
			Assert.False(Data.isGameOver);
		}
	}

	[Fact]
	public void VideoRespawnPlaysAnAdOnline()
	{
		// Offline the video request only shows NoNetwork; a skipped ad plays but keeps the respawn
		// screen; only a finished ad revives.
		Run("trigger enter DeadZone", "wait 0.02", "net none", "send RespawnDisplay WatchVideo");
		Assert.True(Active("NoNetwork"));
		Assert.True(Active("RespawnDisplay"));
		Run("net lan", "ad skipped", "send RespawnDisplay WatchVideo");
		Assert.Equal(1, Printed("Unity Ads: video played"));
		Assert.True(Active("RespawnDisplay"));
		Run("ad finished", "send RespawnDisplay WatchVideo");
		Assert.False(Active("RespawnDisplay"));
		Assert.NotNull(Find("ForestStart(Clone)"));
	}

	[Fact]
	public void FailScreenRecordsTheRunThenShowsItsContentAndAnAd()
	{
		// A run longer than the stored best of 10 replaces it, and NewGameData later shows the new
		// best was saved.
		Data.BestDistance = 10;
		Run("wait 1", "collide enter Block", "wait 5.24");
		int distance = Data.GameDistance;
		Assert.True(distance > 10);
		Assert.True(Active("FailDisplay"));
		Assert.Equal(distance, Data.BestDistance);
		Assert.Equal(1, Printed("DistanceEvent Distance=" + distance + "\nFlurry CoinEvent Coin=0"));
		Assert.Equal("" + distance, Text("BestDistanceText"));
		Assert.Equal("" + distance, Text("ScoreText"));
		Assert.Equal("0", Text("TotalCoinText"));
		Assert.Equal(1, Printed("AdMob: banner hidden True"));
		// Counting from the fail screen: content appears between 0.78 and 0.82 s, the interstitial
		// between 1.48 and 1.52 s.
		Run("wait 0.78");
		Assert.False(Active("FailContent"));
		Run("wait 0.04");
		Assert.True(Active("FailContent"));
		Run("wait 0.66");
		Assert.Equal(0, Printed("interstitial"));
		Run("wait 0.04");
		Assert.Equal(1, Printed("interstitial"));
		NewGameData();
		Assert.Equal(distance, Data.BestDistance);
	}

	[Fact]
	public void FailScreenKeepsTheBestAndPaysForAVideo()
	{
		// A lower run leaves the best at 100000; only a finished video pays 50, and offline pays
		// nothing.
		Data.BestDistance = 100000;
		Run("collide enter Block", "wait 5.3");
		Assert.Equal("100000", Text("BestDistanceText"));
		Run("ad skipped", "send FailDisplay WatchVideoforCoins");
		Assert.Equal(0, Data.TotalCoin);
		Run("ad finished", "send FailDisplay WatchVideoforCoins");
		Assert.Equal(50, Data.TotalCoin);
		Assert.Equal("50", Text("TotalCoinText"));
		Run("net none", "send FailDisplay WatchVideoforCoins");
		Assert.True(Active("NoNetwork"));
		Assert.Equal(50, Data.TotalCoin);
	}

	[Fact]
	public void ARewardedVideoAfterLeavingTheSceneIsPaidOnce()
	{
		// Loading the menu twice must still pay a later store video once: 50, not 100, and
		// RespawnPlayer stays false.
		Run("collide enter Block", "wait 5.3", "load MainMenu", "load MainMenu", "wait 0.02", "send Store WatchVideo");
		Assert.Equal(50, Data.TotalCoin);
		Assert.False(Data.RespawnPlayer);
	}

	[Fact]
	public void EscapePausesARunAndGoesHomeAfterGameOver()
	{
		// Escape during a run pauses with timeScale 0; after game over it leads to the Menu object
		// and timeScale is back at 1.
		Run("key escape");
		Assert.True(Active("PausePanel"));
		Assert.True(Data.GamePause);
		Assert.Equal(0, Time.timeScale);
		Run("load GamePlay", "wait 0.02", "trigger enter DeadZone", "wait 0.02", "key escape");
		Assert.NotNull(Find("Menu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DragonGatesLeadIntoTheDreamWorldAndARespawnLeavesIt()
	{
		ThemeManager theme = Find("ThemeManager").GetComponent<ThemeManager>();
		// The entry gate switches the theme to DREAM and the exit gate switches back to FOREST.
		Run("trigger enter EntryGate", "wait 0.02");
		Assert.True(Playing("DragonGateSound"));
		Assert.True(Find("TransitionFx").GetComponent<Animator>().bools["JumpStart"]);
		Assert.Equal(BGTheme.DREAM, theme.CurrentTheme);
		Assert.True(Data.isDreamWorld);
		Run("trigger exit EntryGate", "trigger enter ExitGate", "wait 0.02", "trigger exit ExitGate");
		Assert.Equal(BGTheme.FOREST, theme.CurrentTheme);
		Assert.False(Data.isDreamWorld);
		Data.TotalCoin = 500;
		// Dying inside the dream world and respawning with coins also returns the theme to FOREST.
		Run("trigger enter EntryGate", "wait 0.02", "trigger exit EntryGate", "trigger enter DeadZone", "wait 0.02", "send RespawnDisplay RespawnWithCoins", "wait 0.02");
		Assert.Equal(BGTheme.FOREST, theme.CurrentTheme);
		Assert.False(Data.isDreamWorld);
	}

	[Fact]
	public void PromptShowsItsMessageAndTheBoardFollowsTheRunner()
	{
		Run("trigger enter Prompt", "wait 0.5");
		Assert.True(Active("Message"));
		Assert.True(Active("DisplayBoard"));
		// The board's x is set to the runner's x.
		Assert.Equal(Player.position.x, Find("DisplayBoard").transform.position.x);
		Run("trigger exit Prompt");
		Assert.False(Active("Message"));
	}

	[Fact]
	public void SparkleDestroysItselfAfterThreeSeconds()
	{
		// Sparkle still exists after 2.96 s of test waits and is gone 0.04 s later.
		Run("wait 2.96");
		Assert.NotNull(Find("Sparkle"));
		Run("wait 0.04");
		Assert.Null(Find("Sparkle"));
	}
}
