// The console host: it plays Unity's part for the game. It builds the four scenes in code (the objects,
// components, prefabs and field values that Unity's scene files would hold; art and sounds are blank
// placeholders), runs frames and takes the player's commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// The language is set only when exactly two arguments are given and the first is "--lang";
		// an unknown language name makes Enum.Parse throw before anything is drawn.
		if (args.Length == 2 && args[0] == "--lang")
			Application.systemLanguage = Enum.Parse<SystemLanguage>(args[1]);
		Console.Write(Start());
		string line;
		// Reads commands until standard input closes, when ReadLine returns null.
		while ((line = Console.ReadLine()) != null)
			Console.Write(Command(line));
	}

	// Loads the title scene and draws its first frame.
	public static string Start()
	{
		// With the invariant culture, float.Parse reads "0.5" with a dot on any machine, and
		// numbers in the output are formatted the same way.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Each builder is stored under the same name that Engine.Load is given, and all four are
		// registered before the first Load.
		Engine.builders["TitleScene"] = TitleScene;
		Engine.builders["CountDownScene"] = CountDownScene;
		Engine.builders["GameScene"] = GameScene;
		Engine.builders["ShareScene"] = ShareScene;
		Engine.Load("TitleScene");
		Run(1);
		return Output();
	}

	// One command; returns what was reported since the last one and the screen as the last frame drew it.
	public static string Command(string line)
	{
		// Splitting into at most two parts keeps the argument's own spaces, so "type hello world"
		// passes "hello world".
		var words = line.Trim().Split(' ', 2);
		var argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				// Sixty frames make one second: "wait 1.5" runs 90 frames, and "wait 0" runs none.
				Run((int)Math.Round(float.Parse(argument) * 60));
				break;
			case "click":
				var xy = argument.Split(' ');
				Input.click = new Vector2(float.Parse(xy[0]), float.Parse(xy[1]));
				// Two frames: one where the click acts, and one that draws its effect.
				Run(2);
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(argument);
				Run(1);
				break;
			case "type":
				Input.typed = argument;
				Run(1);
				break;
			case "pause":
			case "resume":
				// No frame is run here, so the screen returned is still the one the last frame
				// drew.
				Engine.Pause(words[0] == "pause");
				break;
			default:
				// The usage text is returned without calling Output, so any pending reports stay
				// queued and are printed after the next valid command.
				return "commands: wait SECONDS, click X Y, key Escape, type TEXT, pause, resume\n";
		}
		return Output();
	}

	// Runs frames; a click's frame is followed by one that shows what it did.
	static void Run(int frames)
	{
		// A zero or negative count runs no frame.
		while (frames-- > 0)
			Engine.Frame();
	}

	static string Output()
	{
		// Reports come first, then a "--- screen" marker, then the screen lines, then a blank
		// line. The reports are cleared afterwards so that each one is printed only once.
		var text = string.Join("\n", Engine.reports.Concat(new[] { "--- screen" }).Concat(Engine.screen)) + "\n\n";
		Engine.reports.Clear();
		return text;
	}

	static GameObject Make(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (var type in components)
			go.AddComponent(type);
		return go;
	}

	// A prefab stays out of the scene.
	static GameObject Prefab(string name, params Type[] components)
	{
		var go = Make(name, components);
		// This relies on the new object having been added to Engine.scene when it was constructed.
		Engine.scene.Remove(go);
		return go;
	}

	static GameObject Text(string text, params Type[] components)
	{
		var go = Prefab(text, components);
		go.AddComponent<GUIText>().text = text;
		return go;
	}

	static Texture2D Art(string name)
	{
		return new Texture2D(100, 100) { name = name };
	}

	static AudioClip Sound(string name)
	{
		return new AudioClip { name = name };
	}

	static void TitleScene()
	{
		var title = Make("Title", typeof(AudioSource), typeof(EveryplayWrapper), typeof(AdMobWrapper), typeof(GAWrapper), typeof(GameFeatWrapper));
		var start = title.AddComponent<GameStart>();
		start.titleImageDefault = Art("title");
		start.titleImageJa = Art("title (Japanese)");
		start.onButton = Art("switch on");
		start.offButton = Art("switch off");
		start.buttonStyle.name = "start";
		start.clickSE = Sound("click");
		Make("Splash").AddComponent<Splash>().splashStyle.name = "splash";
		Make("NendAd", typeof(NendAdIcon));
	}

	static void CountDownScene()
	{
		var countDown = Make("CountDown").AddComponent<CountDown>();
		countDown.map = Make("Map");
		countDown.threePrefabs = Text("3");
		countDown.twoPrefabs = Text("2");
		countDown.onePrefabs = Text("1");
		countDown.zeroPrefabs = Text("0");
		countDown.goPrefabs = Text("GO");
	}

	static void GameScene()
	{
		Make("Main Camera", typeof(Camera));
		var map = Make("Map").AddComponent<MapController>();
		map.map = map.gameObject;
		map.groundPrefabs = Prefab("Ground", typeof(Collider2D), typeof(Destroy));
		// With the default 1×1 size, this offset puts the box between x and x+1 and between y-1
		// and y, so the top of the ground is level with the object's y.
		map.groundPrefabs.GetComponent<Collider2D>().center = new Vector2(0.5f, -0.5f);
		map.holePrefabs = Prefab("Hole", typeof(Collider2D), typeof(Destroy));
		var hole = map.holePrefabs.GetComponent<Collider2D>();
		hole.isTrigger = true;
		// The hole's box spans x to x+4 and y-4.5 to y-0.5. The player's box runs from its y to
		// y+1, so the trigger fires only once the player has dropped more than half a unit below
		// the hole's y.
		hole.center = new Vector2(2, -2.5f);
		hole.size = new Vector2(4, 4);
		var player = Make("Player", typeof(AudioSource), typeof(Rigidbody2D), typeof(Collider2D), typeof(GAWrapper), typeof(GameFeatWrapper));
		player.transform.parent = map.transform;
		player.transform.localPosition = new Vector3(-11, 0, 0);
		// This puts the bottom of the box at the player's position, so landing sets the player's y
		// to the top of the solid it lands on.
		player.GetComponent<Collider2D>().center = new Vector2(0, 0.5f);
		var effects = Make("Effects", typeof(ParticleSystem), typeof(Renderer));
		effects.transform.parent = player.transform;
		var move = player.AddComponent<Move>();
		// The three jump sounds are on the Effects child, not on the player's own AudioSource.
		move.jumpNormal = effects.AddComponent<AudioSource>();
		move.jumpNormal.clip = Sound("jump");
		move.jumpExcellent = effects.AddComponent<AudioSource>();
		move.jumpExcellent.clip = Sound("jump excellent");
		move.jumpMiss = effects.AddComponent<AudioSource>();
		move.jumpMiss.clip = Sound("jump miss");
		move.bgmClip = Sound("music");
		move.evalPrefabs = Text("status", typeof(Result));
		move.jumpPrefabs = Text("jumps", typeof(Result));
		move.scorePrefabs = Text("points", typeof(Result));
		move.evalPrefabs.GetComponent<Result>().startPosition = 0.1f;
		move.jumpPrefabs.GetComponent<Result>().startPosition = 0.05f;
		move.gameoverPrefabs = Text("GAME OVER");
		move.clearPrefabs = Text("CLEAR");
	}

	static void ShareScene()
	{
		var board = Make("LeaderBoard", typeof(AudioSource), typeof(AccessParse), typeof(GAWrapper), typeof(GameFeatWrapper)).AddComponent<LeaderBoard>();
		board.loadingPrefabs = Text("Loading...");
		board.clickSE = Sound("click");
		board.saveButtonStyle.name = "save";
		board.savedButtonStyle.name = "saved";
		board.shareButtonStyle.name = "share";
		board.nextButtonStyle.name = "next";
		board.recommendButtonStyle.name = "recommend";
	}
} // class Program
