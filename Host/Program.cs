// The host: it does the engine's part of loading the game's two scenes, whose objects and fields it
// builds as the scenes would, and plays them from commands read one a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Maps the word after net to the reachability that scripts read from
	/// Application.internetReachability; any other word throws KeyNotFoundException, which Main
	/// prints as a failed command.
	/// </summary>
	static readonly Dictionary<string, NetworkReachability> networks = new Dictionary<string, NetworkReachability>
	{
		{ "none", NetworkReachability.NotReachable },
		{ "lan", NetworkReachability.ReachableViaLocalAreaNetwork },
		{ "carrier", NetworkReachability.ReachableViaCarrierDataNetwork }
	};

	/// <summary>
	/// The contact phases Touch accepts, each spliced into the message name, so collide with stay
	/// calls OnCollisionStay2D.
	/// </summary>
	static readonly string[] phases = { "enter", "stay", "exit" };

	public static void Main()
	{
		// Scene.Load looks the scene name up in Scene.builders and throws on an unknown one, so
		// the builders are registered before the first load.
		Register();
		// The stub's Application.Quit raises quitting, so a script that quits the game ends the
		// host with exit code 0 instead of leaving it reading input.
		Application.quitting += () => Environment.Exit(0);
		// Builds MainMenu and wakes its active objects (Awake, OnEnable) before the first command;
		// Start runs only with the first frame.
		Application.LoadLevel("MainMenu");
		string line;
		// The loop ends at end of input; a failing command prints its message and the next line is
		// read, with whatever the half-run command changed left in place.
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot run '" + line + "': " + e.Message);
			}
		}
	}

	public static void Register()
	{
		Scene.builders["MainMenu"] = MainMenu;
		Scene.builders["GamePlay"] = GamePlay;
	}

	public static void Command(string line)
	{
		// Empty entries are dropped, so repeated spaces are harmless and a blank line does
		// nothing; too few words for a command throw IndexOutOfRangeException, which Main catches.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		switch (word[0])
		{
			case "load":
				Application.LoadLevel(word[1]);
				break;
			case "wait":
				// Seconds become frames of 0.02 s, rounded to the nearest: wait 1 runs 50 frames,
				// and wait 0 or a negative time runs none. While timeScale is 0 the frames still
				// run, but game time does not advance.
				for (int frame = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / 0.02f); frame > 0; frame--)
					Scene.Frame();
				break;
			case "key":
				// The key counts as held for exactly one frame; Frame clears it afterwards.
				Input.key = word[1];
				Frame();
				break;
			case "tap":
				// Screen coordinates of the press; GetMouseButtonDown(0) is true for that one
				// frame only.
				Input.mousePosition = new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
				Input.mouseDown = true;
				Frame();
				break;
			case "net":
				Application.internetReachability = networks[word[1]];
				break;
			case "ad":
				// Case is ignored, so finished and Skipped both parse; the value is what the next
				// Advertisement.Show with options hands its callback, and an unknown name throws
				// ArgumentException.
				Advertisement.result = (ShowResult)Enum.Parse(typeof(ShowResult), word[1], true);
				break;
			case "send":
				// The fourth word, if any, is the message argument; a word such as 5 is passed as
				// the int 5.
				Send(Find(word[1]), word[2], word.Length > 3 ? word[3] : null);
				break;
			case "trigger":
			case "collide":
				// word[1] is the phase and word[2] the object that the Player touches.
				Touch(word[0] == "trigger", word[1], Find(word[2]));
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("no such command");
		}
	}

	/// <summary>
	/// One frame with the key or the mouse button of the command, released after it.
	/// </summary>
	static void Frame()
	{
		// The finally releases the key and the button even when a script throws during the frame,
		// so a failed command never leaves input held for the next one.
		try
		{
			Scene.Frame();
		}
		finally
		{
			Input.key = null;
			Input.mouseDown = false;
		}
	}

	static GameObject Find(string name)
	{
		// Only the first object in scene order with that exact name is found, and inactive objects
		// are found as well.
		GameObject gobj = Scene.objects.Find(g => g.name == name);
		// A missing name fails here with a clear message rather than as a null reference inside
		// the call.
		if (gobj == null)
			throw new ArgumentException("no object " + name);
		return gobj;
	}

	static void Send(GameObject target, string method, string argument)
	{
		int number;
		// TryParse fails on null and on words like 2.5, which are sent as the string; with no
		// argument the message gets null and number stays 0.
		object value = int.TryParse(argument, out number) ? number : (object)argument;
		// SetActive is a GameObject method rather than a MonoBehaviour one, so it is called
		// directly: an argument of 1 activates, and anything else deactivates, a missing argument
		// included.
		if (method == "SetActive")
			target.SetActive(number == 1);
		else if (!target.SendMessage(method, value))
			throw new ArgumentException(target.name + " has no " + method);
	}

	/// <summary>
	/// The Player and other touch: each gets the other's collider, or a Collision2D naming the other.
	/// </summary>
	static void Touch(bool trigger, string phase, GameObject other)
	{
		if (!phases.Contains(phase))
			throw new ArgumentException("no such contact " + phase);
		GameObject player = Find("Player");
		// trigger enter Coin gives OnTriggerEnter2D; collide exit Block gives OnCollisionExit2D.
		string method = (trigger ? "OnTrigger" : "OnCollision") + char.ToUpper(phase[0]) + phase.Substring(1) + "2D";
		if (trigger)
		{
			// SendMessage's result is ignored, so a side with no handler is skipped; if the other
			// object has no Collider2D, the Player is handed null.
			player.SendMessage(method, other.GetComponent<Collider2D>());
			other.SendMessage(method, player.GetComponent<Collider2D>());
		}
		else
		{
			player.SendMessage(method, new Collision2D { gameObject = other });
			other.SendMessage(method, new Collision2D { gameObject = player });
		}
	}

	static void Show()
	{
		// Prints the public fields of GameData with their values, then one line per scene object
		// in creation order with its active flag, position and component summary.
		Console.WriteLine("GameData" + string.Concat(typeof(GameData).GetFields().Select(f => " " + f.Name + "=" + f.GetValue(GameData.gData))));
		foreach (GameObject gobj in Scene.objects)
			Console.WriteLine(gobj.name + (gobj.activeSelf ? " active " : " inactive ") + gobj.transform.position + string.Concat(gobj.components.Select(Describe)));
	}

	static string Describe(Component component)
	{
		// Components with no case here, such as the scripts and Rigidbody2D, add nothing;
		// BoxCollider2D and CircleCollider2D both fall to the Collider2D case, which prints the
		// concrete type name.
		switch (component)
		{
			case Text text:
				return " text '" + text.text + "'";
			case AudioSource audio:
				return audio.isPlaying ? " playing" : " silent";
			case SpriteRenderer sprite:
				return " colour " + sprite.color;
			case Collider2D collider:
				return " " + collider.GetType().Name + (collider.isTrigger ? " trigger" : " solid");
			case Transform transform:
				return " scale " + transform.localScale;
			case Animator animator:
				// One entry per bool the Animator has been given, as name=True; an Animator with
				// none adds nothing.
				return string.Concat(animator.bools.Select(b => " " + b.Key + "=" + b.Value));
			case Image image:
				// The fill is shown with at most two decimals: 0.5 as 0.5, and 1 as 1.
				return " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
			default:
				return "";
		}
	}

	static GameObject Make(string name, bool active = true, string tag = "Untagged")
	{
		// The constructor already puts the object in Scene.objects, active and with a Transform.
		GameObject gobj = new GameObject(name);
		gobj.tag = tag;
		// Turning an object off before any wake means its scripts get no Awake until something
		// activates it. Turning it on is a no-op here. Scene.Load wakes the active objects only
		// after the builder returns, so components added after Make are woken too.
		gobj.SetActive(active);
		return gobj;
	}

	static T Make<T>(string name, bool active = true) where T : Component, new()
	{
		return Make(name, active).AddComponent<T>();
	}

	/// <summary>
	/// Builds MainMenu's objects and sets the scripts' fields; the single NoNetwork object is
	/// shared by Terms, Links and Store, so showing or hiding it from any one affects all three.
	/// </summary>
	static void MainMenu()
	{
		MenuSoundPlayScript menu = Make<MenuSoundPlayScript>("Menu");
		menu.ButtonSoundAudio = Make<AudioSource>("ButtonSound");
		menu.PlayMenuSound = Make<AudioSource>("MenuMusic");
		Make<Exit>("Exit").menu = Make("QuitMenu");
		GameObject noNetwork = Make("NoNetwork", false);
		Make<TermPolicyScript>("Terms").NoNetworkDisplay = noNetwork;
		Make<GameLinkScript>("Links").NoNetworkDisplay = noNetwork;
		ShopMenuScript shop = Make<ShopMenuScript>("Shop");
		shop.TotalCoinText = Make<Text>("ShopCoins");
		shop.ShieldDisplayText = Make<Text>("ShopShields");
		shop.DisplayInsufficientCoinMsg = Make("InsufficientCoins", false);
		shop.contentGobj = Make("ShopContent");
		InAppPurchaseScript store = Make<InAppPurchaseScript>("Store");
		store.TotalCoinText = Make<Text>("StoreCoins");
		store.NoNetworkDisplay = noNetwork;
		store.NoVideoDisplay = Make("NoVideo", false);
		UIscript ui = Make<UIscript>("UI");
		ui.ShareButton = Make("ShareButton");
		ui.FBbutton = Make("FBbutton");
		ui.TWbutton = Make("TWbutton");
		ui.GPlusbutton = Make("GPlusbutton");
		Make<DisplayBonanzaScript>("Bonanza").BonanzaDisplay = Make("BonanzaDisplay", false);
		Make<ScreenList>("Screens")._Screen = new[] { Make("MainMenuScreen"), Make("ScoreScreen") };
	}

	static void GamePlay()
	{
		Make<GameController>("GameController");
		ThemeManager theme = Make<ThemeManager>("ThemeManager");
		// This is set before ThemeManager's Awake, which runs after the builder and copies it to
		// WorldTheme, so FOREST is the theme that comes back after the dream world.
		theme.CurrentTheme = BGTheme.FOREST;
		GameObject player = Make("Player", true, "PLAYER");
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.Rd = player.AddComponent<Rigidbody2D>();
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Animator>();
		player.AddComponent<CircleCollider2D>();
		player.transform.localScale = new Vector3(1.6f, 1.6f, 1);
		movement.Debugtext = Make<Text>("DebugText");
		movement.txtPrompt = Make<Text>("PromptText");
		movement.txtDistance = Make<Text>("DistanceText");
		movement.ShieldFxGobj = Make("ShieldFx", false);
		JumpFXscript jump = Make<JumpFXscript>("JumpFx", false);
		jump.time = 0.5f;
		jump.gameObject.AddComponent<Animator>();
		movement.JumpFxGobj = jump.gameObject;
		movement.DustFxGOj = Make("DustFx", false);
		movement.TransitionBgFx = Make<TransitionScript>("TransitionFx", false).gameObject;
		movement.TransitionBgFx.AddComponent<Animator>();
		movement.StarCollectFx = Make<AudioSource>("StarCollectSound");
		movement.GateFx = Make<AudioSource>("GateSound");
		movement.ObstacleFx = Make<AudioSource>("ObstacleSound");
		movement.JumpFx = Make<AudioSource>("JumpSound");
		movement.HitFallFx = Make<AudioSource>("HitFallSound");
		movement.DragonGateFx = Make<AudioSource>("DragonGateSound");
		movement.ShieldFx = Make<AudioSource>("ShieldSound");
		movement.PlayMusic = Make<AudioSource>("PlayMusic");
		// The music plays on awake, as the scene sets it.
		movement.PlayMusic.Play();
		// The start stages are inactive, so FindGameObjectsWithTag("STAGE") skips them and finds
		// only the Stage object made below.
		movement.ForestStartPrefab = StartStage("ForestStart");
		movement.IceStartPrefab = StartStage("IceStart");
		movement.DesertStartPrefab = StartStage("DesertStart");
		movement.themeManagerScript = theme;

		// These are shared by RespawnDisplay and FailDisplay.
		GameObject noNetwork = Make("NoNetwork", false);
		GameObject noVideo = Make("NoVideo", false);
		RespawnDisplayScript respawn = Make<RespawnDisplayScript>("RespawnDisplay", false);
		respawn.CountDown = Make<Button>("CountDown");
		// The Button's image is an Image on the same object, which show prints as a fill.
		respawn.CountDown.image = respawn.CountDown.gameObject.AddComponent<Image>();
		respawn.CountDownTxt = Make<Text>("CountDownText");
		respawn.PlayerScript = movement;
		respawn.NoNetworkDisplay = noNetwork;
		respawn.NoVideoDisplay = noVideo;
		respawn.PopInsufficientCoin = Make("InsufficientCoins", false);
		movement.RespawnDisplay = respawn.gameObject;

		FailMenuScript fail = Make<FailMenuScript>("FailDisplay", false);
		// The respawn and fail displays each hold a reference to the other.
		respawn.FailDisplay = fail.gameObject;
		fail.RespawnDisplay = respawn.gameObject;
		fail.BestDistanceText = Make<Text>("BestDistanceText");
		fail.CurrentScoreText = Make<Text>("ScoreText");
		fail.TotalCoinText = Make<Text>("TotalCoinText");
		fail.NoNetworkDisplay = noNetwork;
		fail.NoVideoDisplay = noVideo;
		fail.contentGobj = Make("FailContent", false);
		// This is the same AudioSource as the Player's HitFallFx, so playing it from either script
		// shows on HitFallSound.
		fail.HitFallFx = movement.HitFallFx;
		fail.FailPageFx = Make<AudioSource>("FailPageSound");

		Make<ExitFromGamePlay>("PauseControl").PausePanel = Make("PausePanel", false);
		ShieldDisplay shieldCount = Make<ShieldDisplay>("ShieldCount");
		shieldCount.ShieldDisplayTxt = shieldCount.gameObject.AddComponent<Text>();
		Make<ShieldPick>("ShieldPickup").gameObject.AddComponent<CircleCollider2D>();
		PromptMessage prompt = Make<PromptMessage>("Prompt");
		prompt.gameObject.AddComponent<BoxCollider2D>();
		Follow board = Make<Follow>("DisplayBoard", false);
		// It tracks the Player's Transform, though Follow moves it only while DisplayOn is true.
		board.target = player.transform;
		prompt.DisplayBoardObj = board.gameObject;
		prompt.MessageObj = Make("Message", false);
		Make<SelfDestroyScript>("Sparkle");

		// One active object for each tag the scripts check, each with a collider, so that trigger
		// and collide commands can name them.
		Make("Base", true, "BASE").AddComponent<BoxCollider2D>();
		Make("Block", true, "BLOCK").AddComponent<BoxCollider2D>();
		Make("RedGate", true, "PASSABLE_R").AddComponent<CircleCollider2D>();
		Make("GreenGate", true, "PASSABLE_G").AddComponent<CircleCollider2D>();
		Make("BlueGate", true, "PASSABLE_B").AddComponent<CircleCollider2D>();
		Make("Coin", true, "COIN").AddComponent<CircleCollider2D>();
		Make("EntryGate", true, "ENTRYGATE").AddComponent<BoxCollider2D>();
		Make("ExitGate", true, "EXITGATE").AddComponent<BoxCollider2D>();
		Make("DeadZone", true, "DEADZONE").AddComponent<BoxCollider2D>();
		Make("Stage", true, "STAGE").AddComponent<BoxCollider2D>();
		Make("DreamStage", true, "DREAMSTAGE").AddComponent<BoxCollider2D>();
		Make("Edge", true, "MainCamera").AddComponent<BoxCollider2D>();
	}

	/// <summary>
	/// A start stage prefab, 100 wide, kept out of the scene's searches.
	/// </summary>
	static GameObject StartStage(string name)
	{
		GameObject stage = Make(name, false, "STAGE");
		stage.AddComponent<BoxCollider2D>().size = new Vector2(100, 10);
		return stage;
	}
}
