/*
 * Tests the game's core systems: the splash fade, chained actions (CMoveTo, CCallFunc, CSequence),
 * menu and pause buttons made of GUIItem children, and level loading through levels registered
 * with Host.AddLevel. It also covers JSON encoding and decoding, mesh combining, launch-time prefs
 * and the cheat-code login. Buttons are found by name and hit by position. Tap presses and
 * releases at an x, and Item places named GUIItem children at distinct x values so each tap
 * reaches one button.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using CJSON;
using UnityEngine;
using Xunit;

public class CoreTests
{
	/// <summary>
	/// Covers an escaped quote, an integer, a boolean and an array holding a float and null, with
	/// keys in insertion order. The same text is the encode target and the decode input.
	/// </summary>
	const string J = "{\"s\":\"a\\\"b\",\"i\":3,\"b\":true,\"l\":[\"x\",1.5,null]}";

	static void Tap(float x)
	{
		T.Mouse(x, 0, true);
		T.Mouse(x, 0, false);
	}

	static GameObject Item(GameObject p, string name, float x)
	{
		GameObject g = T.Obj(name, x);
		g.transform.parent = p.transform;
		g.AddComponent<BoxCollider>();
		g.AddComponent<GUIItem>();
		return g;
	}

	/// <summary>
	/// Also registered as the loader for both scenes, so the popup and its three buttons exist
	/// again after each load.
	/// </summary>
	static void Popup()
	{
		T.Cam();
		GameObject p = T.Obj("PopUp");
		p.AddComponent<PausePopUpItemManager>();
		Item(p, "MenuButton", -2);
		Item(p, "RestartButton", 0);
		Item(p, "ResumeButton", 2);
	}

	/// <summary>
	/// Adds a unit quad with two triangles at (x, 6) under p, rendered with the given materials.
	/// </summary>
	static MeshFilter Quad(GameObject p, float x, params Material[] ms)
	{
		GameObject g = T.Obj("Q", x, 6);
		g.transform.parent = p.transform;
		MeshFilter f = g.AddComponent<MeshFilter>();
		f.sharedMesh = new Mesh();
		f.sharedMesh.vertices = new Vector3[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
		f.sharedMesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
		g.AddComponent<MeshRenderer>().sharedMaterials = ms;
		return f;
	}

	[Fact]
	public void FadeInScreen_FadesAlphaToZeroThenDestroysItself()
	{
		T.Fresh();
		// These are set to 0 first so the later assertions prove FadeInScreen resets them to 1 and
		// 50.
		Time.timeScale = 0;
		Application.targetFrameRate = 0;
		GameObject g = T.Obj("Splash");
		GUITexture t = g.AddComponent<GUITexture>();
		g.AddComponent<FadeInScreen>()._Duration = 2;
		Host.Run(1);
		// Alpha falls linearly from 1 over _Duration: 1 s of 2 leaves 0.5.
		Assert.Equal(0.5f, t.color.a, 3);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(50, Application.targetFrameRate);
		Host.Run(0.96f);
		Assert.True(g && t.color.a > 0);
		// The fade ends just after 2 s: the object is destroyed with alpha clamped to 0.
		Host.Run(0.06f);
		Assert.False(g);
		Assert.Equal(0f, t.color.a);
	}

	[Fact]
	public void Sequence_MovesThenCallsBackOnce_PauseHaltsMove()
	{
		T.Fresh();
		GameObject a = T.Obj("A", 1, 2, 3), h = T.Obj("H");
		CMoveTo m = h.AddComponent<CMoveTo>();
		// Moves A from (1, 2, 3) to (5, −2) over 1 s with z kept at 3, so at 0.5 s it is at (3, 0,
		// 3).
		m.actionWith(a, new Vector2(5, -2), 1);
		CCallFunc f = h.AddComponent<CCallFunc>();
		int n = 0;
		Vector3 at = Vector3.zero;
		f.actionWithCallBack(delegate { n++; at = a.transform.position; });
		CSequence s = h.AddComponent<CSequence>();
		s.actionWithActions(m, f);
		s.runAction();
		Host.Run(0.5f);
		Vector3 mid = a.transform.position;
		Assert.True((mid - new Vector3(3, 0, 3)).magnitude < 1e-3f);
		s.pauseAction();
		// While paused, A stays put and the move's own time does not advance.
		Host.Run(0.5f);
		Assert.True(mid == a.transform.position);
		s.resumeAction();
		// After 0.98 s of running time the callback has not fired. After 1.08 s it fires once,
		// with A already at the end.
		Host.Run(0.48f);
		Assert.Equal(0, n);
		Host.Run(0.1f);
		Assert.Equal(1, n);
		Assert.Equal(new Vector3(5, -2, 3), at);
	}

	[Fact]
	public void SkipButton_RaisesCurrentLevelAndLoadsGameScene()
	{
		T.Fresh();
		Host.AddLevel("MainMenuScene", delegate { });
		Host.AddLevel("GameScene", delegate { });
		T.Cam();
		GameObject p = T.Obj("Menu");
		p.AddComponent<GamePlayMenuManager>();
		Item(p, "SkipButton", 0);
		Tap(0);
		// CURRENT_LEVEL goes from 0 to 1 before GameScene loads.
		Assert.Equal(1, PlayerPrefs.GetInt("CURRENT_LEVEL"));
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void SkipButton_BeforeInit_DoesNothing()
	{
		T.Fresh();
		Host.AddLevel("GameScene", delegate { });
		T.Cam();
		GameObject p = T.Obj("Menu");
		GamePlayMenuManager m = p.AddComponent<GamePlayMenuManager>();
		// The manager is kept disabled, so neither a tap nor a direct OnSelectedEvent call changes
		// the level or loads a scene.
		m.enabled = false;
		GameObject b = Item(p, "SkipButton", 0);
		Tap(0);
		m.OnSelectedEvent(b.GetComponent<GUIItem>());
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("CURRENT_LEVEL"));
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void PausePopUp_MenuAndRestartLoad_ResumeSlidesUp()
	{
		T.Fresh();
		Host.AddLevel("MainMenuScene", Popup);
		Host.AddLevel("GameScene", Popup);
		Popup();
		Tap(-2);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Tap(0);
		Assert.Equal("GameScene", Application.loadedLevelName);
		// Taken before Resume so the last assertion shows resuming leaves the object count
		// unchanged.
		int n = Host.Objects.Count;
		Tap(2);
		Transform p = GameObject.Find("PopUp").transform;
		Host.Run(0.5f);
		// Resume slides the popup from y 0 up to y 3 in about 1 s, passing 1.5 at 0.5 s.
		Assert.Equal(1.5f, p.position.y, 3);
		Host.Run(0.54f);
		Assert.Equal(new Vector3(0, 3, 0), p.position);
		Assert.Equal(n, Host.Objects.Count);
	}

	[Fact]
	public void LoadingScene_InitializesThenLoadsLevel1After4s()
	{
		T.Fresh();
		Scenes.Start();
		Host.Run(3.98f);
		// The Initialize native request is logged during the splash. Loading is entered only once
		// about 4 s have passed.
		Assert.Contains("Native request: Initialize", T.Log);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Run(0.04f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Json_EncodesDictionary()
	{
		T.Fresh();
		Dictionary<string, object> d = new Dictionary<string, object>();
		d["s"] = "a\"b";
		d["i"] = 3;
		d["b"] = true;
		d["l"] = new ArrayList { "x", 1.5, null };
		CultureInfo c = CultureInfo.CurrentCulture;
		// German formatting uses a comma decimal separator. The expected text has 1.5, so the
		// encoder must write numbers culture-invariantly. The culture is restored afterwards.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		string e = JSONObjectExt.encode(d);
		CultureInfo.CurrentCulture = c;
		Assert.Equal(J, e);
	}

	[Fact]
	public void Json_DecodePrintsSameText()
	{
		T.Fresh();
		Assert.Equal(J, JSONObjectExt.decode(J).print());
	}

	[Fact]
	public void CombineChildren_OneMaterial_JoinsQuadsOnParent()
	{
		T.Fresh();
		Material m = new Material();
		GameObject p = T.Obj("P", 5, 5);
		MeshFilter a = Quad(p, 3, m), b = Quad(p, 8, m);
		p.AddComponent<CombineChildren>();
		Host.Frame();
		Mesh c = p.GetComponent<MeshFilter>().mesh;
		// Vertices are expressed relative to the parent at (5, 5). The quad at (3, 6) maps to (−2,
		// 1) onward, and the one at (8, 6) to (3, 1) onward.
		Assert.Equal(new Vector3[] { new Vector3(-2, 1, 0), new Vector3(-1, 1, 0), new Vector3(-2, 2, 0), new Vector3(-1, 2, 0),
			new Vector3(3, 1, 0), new Vector3(4, 1, 0), new Vector3(3, 2, 0), new Vector3(4, 2, 0) }, c.vertices);
		// The second quad's indices are offset by its 4 vertices.
		Assert.Equal(new int[] { 0, 2, 1, 2, 3, 1, 4, 6, 5, 6, 7, 5 }, c.triangles);
		Assert.Same(m, p.renderer.sharedMaterial);
		// The parent renders the combined mesh and the children's renderers are turned off.
		Assert.True(p.renderer.enabled && !a.renderer.enabled && !b.renderer.enabled);
	}

	[Fact]
	public void CombineChildren_TwoMaterials_OneChildEach()
	{
		T.Fresh();
		Material m1 = new Material(), m2 = new Material();
		GameObject p = T.Obj("P", 5, 5);
		Mesh q = Quad(p, 3, m1, m2).sharedMesh;
		q.subMeshCount = 2;
		q.SetTriangles(new int[] { 0, 2, 1 }, 0);
		q.SetTriangles(new int[] { 2, 3, 1 }, 1);
		Quad(p, 8, m1);
		p.AddComponent<CombineChildren>();
		Host.Frame();
		int n = 0;
		foreach(GameObject g in Host.Objects)
		{
			if(g.name == "Combined mesh")
			{
				n++;
				// One "Combined mesh" child is expected per material. m1 gets the first quad's
				// submesh 0 plus the whole second quad offset by 4, and m2 gets only submesh 1.
				Assert.Equal(g.renderer.sharedMaterial == m1 ? new int[] { 0, 2, 1, 4, 6, 5, 6, 7, 5 } : new int[] { 2, 3, 1 }, g.GetComponent<MeshFilter>().mesh.triangles);
			}
		}
		Assert.Equal(2, n);
	}

	[Fact]
	public void LoadingCs_SecondLaunch_KeepsPrefsAndRaisesNoAds()
	{
		T.Fresh();
		Host.AddLevel("Hypertrip", delegate { });
		PlayerPrefs.SetInt("NOADS", 1);
		PlayerPrefs.SetInt("BESTSCORE", 7);
		Scenes.Loading();
		Host.Frame();
		// NOADS 1 stands for an earlier launch. Loading is expected to raise it to 2 while keeping
		// BESTSCORE.
		Assert.Equal(2, PlayerPrefs.GetInt("NOADS"));
		Assert.Equal(7, PlayerPrefs.GetInt("BESTSCORE"));
	}

	[Fact]
	public void CheatCode_HoldLoginThenScoreBecomesBest()
	{
		T.Fresh();
		CheatCodeCs c = T.Obj("C").AddComponent<CheatCodeCs>();
		c.mi_MaxTimeInSec = 1;
		// y is GUI y in the 320x480 layout; every field and Submit lie at x 200-300
		void Click(float y, string s = "")
		{
			// Converts a top-down GUI y in the 480-high layout to a bottom-up screen y. For
			// example, y 25 gives Screen.height × (1 − 25 / 480).
			y = Screen.height * (1 - y / 480);
			Host.SetMouse(250 * Screen.width / 320f, y, true);
			Host.Frame();
			Host.SetMouse(250 * Screen.width / 320f, y, false);
			Host.Type(s);
			Host.Frame();
		}
		Host.SetMouse(0, 0, true);
		// The pointer is held longer than mi_MaxTimeInSec to open the login.
		Host.Run(1.1f);
		Host.SetMouse(0, 0, false);
		Host.Frame();
		// The username field is at y 25, the text field at y 75 and Submit at y 125.
		Click(25, "CHEAT_USERNAME");
		Click(75, "bad");
		Click(125);
		Assert.True((bool)typeof(CheatCodeCs).GetField("mb_diaplayWrongUser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c));
		// Three backspaces erase "bad" before the correct password is typed.
		Click(75, "\b\b\bCHEAT_PASSWORD");
		Click(125);
		Click(125);
		// After login the y 75 field takes a score. Submitting 250 makes it BESTSCORE, and the
		// later submission with 9 typed leaves it at 250.
		Click(75, "250");
		Click(125);
		Assert.Equal(250, PlayerPrefs.GetInt("BESTSCORE"));
		Click(75, "9");
		Click(125);
		Assert.Equal(250, PlayerPrefs.GetInt("BESTSCORE"));
	}
}
