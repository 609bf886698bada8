// The start: a console program that does Unity's part for the game. It sets up the levels as the
// build settings would, runs frames of 0.02 s and turns typed commands into touches and keys.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Host.KeepPrefs(System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Scenes.Start();
		string line;
		float x, y;
		System.Reflection.MethodInfo handler;
		while(!Host.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.WriteLine("> " + line);
			string[] a = line.Trim().Split(' ');
			string rest = line.Trim().Substring(a[0].Length).Trim();
			if(a[0] == "tap" && a.Length == 3 && Number(a[1], out x) && Number(a[2], out y))
			{
				Vector3 p = new Vector3(x, y, 0);
				Drag(p, p);
			}
			else if(a[0] == "tap" && rest != "")
			{
				if(!Tap(rest))
				{
					Console.WriteLine("nothing named " + rest + " is shown");
				}
			}
			else if(a[0] == "swipe" && (rest == "left" || rest == "right" || rest == "up"))
			{
				Swipe(rest);
			}
			else if(a[0] == "press" && (handler = typeof(MenuManager).GetMethod(rest, Type.EmptyTypes)) != null)
			{
				handler.Invoke(Scenes.menu, null);
				Host.Frame();
			}
			else if(a[0] == "key" && rest == "escape")
			{
				Host.PressKey(KeyCode.Escape);
				Host.Frame();
			}
			else if(a[0] == "hold" && Number(rest, out x))
			{
				Host.SetMouse(Input.mousePosition.x, Input.mousePosition.y, true);
				Host.Run(x);
				Host.SetMouse(Input.mousePosition.x, Input.mousePosition.y, false);
				Host.Frame();
			}
			else if(a[0] == "type")
			{
				Host.Type(rest);
				Host.Frame();
			}
			else if(a[0] == "wait" && Number(rest, out x))
			{
				Host.Run(x);
			}
			else if(a[0] == "show")
			{
				Show();
			}
			else
			{
				Console.WriteLine("commands: tap NAME | tap X Y, swipe left|right|up, press METHOD, key escape, hold S, type TEXT, wait S, show, quit");
			}
		}
	}

	static bool Number(string s, out float f)
	{
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	// Press and release over the named object, as the orthographic camera sees it.
	public static bool Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		GameObject ortho = GameObject.Find("OrthoGraphicCamera");
		if(target == null || ortho == null)
		{
			return false;
		}
		Vector3 p = ortho.camera.WorldToScreenPoint(target.transform.position);
		Drag(p, p);
		return true;
	}

	// A drag across a quarter of the screen from its middle: left, right or up.
	public static void Swipe(string way)
	{
		Vector3 c = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Vector3 d = way == "up" ? new Vector3(0, Screen.height / 4, 0) : new Vector3(way == "left" ? -Screen.width / 4 : Screen.width / 4, 0, 0);
		Drag(c, c + d);
	}

	// Press at from, drag half way, release at to: one frame each.
	public static void Drag(Vector3 from, Vector3 to)
	{
		Host.SetMouse(from.x, from.y, true);
		Host.Frame();
		Host.SetMouse((from.x + to.x) / 2, (from.y + to.y) / 2, true);
		Host.Frame();
		Host.SetMouse(to.x, to.y, false);
		Host.Frame();
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		foreach(GameObject g in Host.Objects)
		{
			if(!g.activeInHierarchy)
			{
				continue;
			}
			string s = "  " + g.name;
			TextMesh mesh = g.GetComponent<TextMesh>();
			GUIText text = g.GetComponent<GUIText>();
			Slider slider = g.GetComponent<Slider>();
			Image image = g.GetComponent<Image>();
			AudioSource source = g.GetComponent<AudioSource>();
			if(mesh != null) s += ": '" + mesh.text + "'";
			if(text != null) s += ": '" + text.text + "'";
			if(slider != null) s += ": " + slider.value;
			if(image != null && image.sprite != null) s += ": " + image.sprite.name;
			if(source != null) s += source.isPlaying ? ": playing " + source.clip.name + " at " + source.volume : ": silent";
			if(g.transform.eulerAngles != Vector3.zero) s += ", rotation " + g.transform.eulerAngles;
			Console.WriteLine(s);
		}
		foreach(string control in Host.Controls)
		{
			Console.WriteLine("  " + control);
		}
		string prefs = "  prefs:";
		foreach(string key in Host.Prefs.Keys)
		{
			prefs += " " + key + "=" + Host.Prefs[key];
		}
		Console.WriteLine(prefs);
	}
}

/// <summary>
/// The level builders: what the scenes hold, with their inspector fields set.
/// </summary>
public static class Scenes
{
	public static MenuManager menu;

	// The level list, as Unity's build settings would set it up, and the first level loaded.
	public static void Start()
	{
		Host.AddLevel("Splash", Splash);
		Host.AddLevel("Loading", Loading);
		Host.AddLevel("Hypertrip", Game);
		Host.LoadLevel(0);
	}

	public static void Splash()
	{
		GameObject splash = new GameObject("Splash");
		splash.AddComponent<GUITexture>();
		splash.AddComponent<FadeInScreen>();
		new GameObject("LoadingScene").AddComponent<LoadingScene>();
	}

	public static void Loading()
	{
		GameObject bar = new GameObject("LoadingBar");
		bar.AddComponent<LoadingCs>().slider = bar.AddComponent<Slider>();
	}

	public static void Game()
	{
		Camera ortho = Add("OrthoGraphicCamera", 0, 0, -10, null).AddComponent<Camera>();
		ortho.orthographic = true;

		Material obstacleMat = new Material();
		Material bgMat = new Material();
		GameObject tomb = Add("Tomb", 0, 0, 0, null);
		tomb.AddComponent<MeshRenderer>();
		tomb.SetActive(false);
		Obstacle(0, 12, 1, obstacleMat);
		Obstacle(-8, 0, 40, obstacleMat);
		Obstacle(8, 0, 40, obstacleMat);
		GraveYardManager graveyard = Add("GraveYardManager", 0, 0, 0, null).AddComponent<GraveYardManager>();
		graveyard.tombObjs = new GameObject[] { tomb };

		GameObject player = Add("Player", 0, -3, 0, null);
		player.tag = "Player";
		player.AddComponent<BoxCollider>();
		ChangeLightColor colors = player.AddComponent<ChangeLightColor>();
		colors._ObstacleMat = obstacleMat;
		colors._PlayerMat = new Material();
		colors._TrailMat = new Material();
		colors._BgMaterial = bgMat;
		colors._randCOlorObstacle = colors._randCOlorPlayer = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 255, 0, 255), new Color32(0, 0, 255, 255) };
		colors._BgTextures = Textures("Classic", 3);
		colors._BgGraveYardTextures = Textures("GraveYard", 2);
		playermovement run = player.AddComponent<playermovement>();
		CharacterRotation character = Add("Character", 0, -3, 0, player).AddComponent<CharacterRotation>();
		character.IsCharacter3 = true;
		character.PlayermovementScript = run;
		// A child of the player, since EnemyFollow looks the player up when it is enabled.
		EnemyFollow enemy = Add("Enemy", 0, -6, 0, player).AddComponent<EnemyFollow>();
		enemy.DefaultPosition = new Vector3(0, -6, 0);

		Camera main = Add("Main Camera", 0, 0, -10, null).AddComponent<Camera>();
		main.tag = "MainCamera";
		main.gameObject.AddComponent<CameraRotation>().PlayerScript = run;
		main.gameObject.AddComponent<iOS_CameraAspetFix>();
		GameObject background = Add("Background", 0, 0, 5, null);
		background.AddComponent<MeshRenderer>().material = bgMat;
		background.AddComponent<ParallaxScroll>();
		Add("CheatCode", 0, 0, 0, null).AddComponent<CheatCodeCs>();

		GameObject menuScene = Add("MenuScene", 0, 0, 0, null);
		Button("Btn_PLAY", 0, 3, menuScene);
		Button("Btn_Tutorial", 0, 1.5f, menuScene);
		Button("Settings", 0, 0, menuScene);
		GameObject removeAds = Button("Btn_Removeads", 0, -1.5f, menuScene);
		GameObject sound = Button("Btn_Sound", 0, -3, menuScene);
		TextMesh bestScore = Add("BestScore", 0, 4.5f, -5, menuScene).AddComponent<TextMesh>();
		GameObject pauseScene = Add("_PauseScene", 0, 0, 0, null);
		GameObject resume = Button("Btn_Continue", 0, 1, pauseScene);
		GameObject menu1 = Button("Btn_MENU", 0, -1, pauseScene);
		GameObject gameOver = Add("GameOver", 0, 0, 0, null);
		GameObject replay = Button("Btn_Reply", 0, 1, gameOver);
		GameObject menu2 = Button("Btn_MENU", 0, -1, gameOver);
		TextMesh yourScore = Add("YourScore", 0, 3, -5, gameOver).AddComponent<TextMesh>();

		GameObject board = Add("LeaderBoard", 0, 0, 0, null);
		LeaderBoardScript leaderBoard = board.AddComponent<LeaderBoardScript>();
		leaderBoard._OrthographicCamera = ortho;
		leaderBoard.LeaderBoard = board;
		leaderBoard.Mainmenu = menuScene;
		leaderBoard._scoreboard = new TextMesh[5];
		for(int i = 0; i < leaderBoard._scoreboard.Length; i++)
		{
			leaderBoard._scoreboard[i] = Add("Score" + i, 0, 3 - i, -5, board).AddComponent<TextMesh>();
		}
		Button("Btn_MENU", -6, -4, board);

		GameObject pauseBtn = Button("Btn_Pause", 7, 4, null);
		GameObject hand = Add("Hand", 0, -2, -5, null);
		GUIText timer = Add("Timer", 0, 0, 0, null).AddComponent<GUIText>();
		GameObject videoAds = Add("VideoAdsPopup", 0, 0, -5, null);
		GameObject canvas = Add("Canvas", 0, 0, 0, null);
		CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
		Image soundImage = Add("SoundImage", 0, 0, 0, canvas).AddComponent<Image>();
		Sprite imageOn = new Sprite();
		imageOn.name = "ImageOn";
		Sprite imageOff = new Sprite();
		imageOff.name = "ImageOff";

		run._OrthographicCamera = ortho;
		run.mg_PauseBtn = pauseBtn;
		run.mg_PauseScene = pauseScene;
		run.mg_GameoverScene = gameOver;
		run.mg_hand = hand;
		run.mtxt_timer = timer;
		run.leaderBoard = leaderBoard;

		// The three MenuManagers are wired alike.
		MenuManager[] managers = { menuScene.AddComponent<MenuManager>(), pauseScene.AddComponent<MenuManager>(), gameOver.AddComponent<MenuManager>() };
		foreach(MenuManager m in managers)
		{
			m._OrthographicCamera = ortho;
			m.mg_player = player;
			m.mg_menuscene = menuScene;
			m.mg_PauseBtn = pauseBtn;
			m.mg_GameoverScene = gameOver;
			m.mg_PauseScene = pauseScene;
			m.mg_RemoveAds = removeAds;
			m.mg_Sound = sound;
			m._SettingsPrefab = board;
			m.mtxt_bestScore = bestScore;
			m.mtxt_yourScore = yourScore;
			m.mg_Continue = resume;
			m.mg_Menu1 = menu1;
			m.mg_Replay = replay;
			m.mg_Menu2 = menu2;
			m.graveyardManager = graveyard;
			m.canvas = scaler;
			m.ImageOn = imageOn;
			m.ImageOff = imageOff;
			m.sound = soundImage;
		}
		menu = managers[0];

		AndroidEscapeButton escape = Add("AndroidEscapeButton", 0, 0, 0, null).AddComponent<AndroidEscapeButton>();
		escape._menuScene = menuScene;
		escape._PauseScene = pauseScene;
		escape._GameOverscene = gameOver;
		escape.lederboard = board;
		escape._player = player;
		escape._pauseButton = pauseBtn;
		escape._hand = hand;
		escape._VideoAdsPopup = videoAds;
		escape._timerTxt = timer;

		foreach(GameObject hidden in new GameObject[] { player, pauseScene, gameOver, board, pauseBtn, hand, videoAds })
		{
			hidden.SetActive(false);
		}
	}

	static GameObject Add(string name, float x, float y, float z, GameObject parent)
	{
		GameObject g = new GameObject(name);
		if(parent != null)
		{
			g.transform.parent = parent.transform;
		}
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// A button in front of the world, between it and the orthographic camera.
	static GameObject Button(string name, float x, float y, GameObject parent)
	{
		GameObject g = Add(name, x, y, -5, parent);
		g.transform.localScale = new Vector3(2, 1, 1);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<ButtonColorAnimation>();
		return g;
	}

	static void Obstacle(float x, float y, float height, Material material)
	{
		GameObject g = Add("Obstacle", x, y, 0, null);
		g.tag = "Obstacle";
		g.transform.localScale = new Vector3(1, height, 1);
		g.AddComponent<BoxCollider>();
		g.AddComponent<MeshRenderer>().sharedMaterial = material;
	}

	static Texture[] Textures(string theme, int count)
	{
		Texture[] textures = new Texture[count];
		for(int i = 0; i < count; i++)
		{
			textures[i] = new Texture();
			textures[i].name = theme + i;
		}
		return textures;
	}
}
