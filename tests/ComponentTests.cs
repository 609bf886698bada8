/*
 * Tests single game components one at a time. Each fact starts from T.Fresh(), attaches one
 * component with its fields set by hand, and advances time with Host.Run or Host.Frame. It then
 * asserts on transforms, material colours, sprites, PlayerPrefs or the clones that appear in
 * Host.Objects. Add and Body build the shared fixtures. Body also zeroes the static began and done
 * counters that its callbacks raise, so a fact that reads those counters must call Body first.
 */
using System;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	/// <summary>
	/// Raised by the interaction callbacks wired in Body. They are static and shared by every fact
	/// in the class, which is why Body zeroes them before wiring.
	/// </summary>
	static int began, done;

	/// <summary>
	/// Adds a SpriteRenderer when sprite is true and a MeshRenderer otherwise, before C is added.
	/// Tests can then read either renderer.material.color or the SpriteRenderer's sprite.
	/// </summary>
	static C Add<C>(string n, float x = 0, float y = 0, bool sprite = false) where C : Component
	{
		GameObject g = T.Obj(n, x, y);
		g.AddComponent(sprite ? typeof(SpriteRenderer) : typeof(MeshRenderer));
		return g.AddComponent<C>();
	}

	/// <summary>
	/// The body sits at x 2 with a collider and a rigidbody. The object J, which carries its own
	/// Rigidbody, is handed over as the joint prefab.
	/// </summary>
	static ObjectTouchInteractionScr Body()
	{
		T.Cam();
		GameObject j = T.Obj("J");
		j.AddComponent<Rigidbody>();
		GameObject g = T.Obj("Body", 2);
		g.AddComponent<BoxCollider>();
		g.AddComponent<Rigidbody>();
		ObjectTouchInteractionScr s = g.AddComponent<ObjectTouchInteractionScr>();
		s._JointObjectPrefab = j;
		began = done = 0;
		s._InteractionBeganCallBack = () => began++;
		s._InteractionCompleteCallBack = () => done++;
		return s;
	}

	[Fact]
	public void SoundManager_PlaysEachClipOrStopsWithSoundOff()
	{
		T.Fresh();
		ButtonSoundManagerCs m = ButtonSoundManagerCs.Instance;
		AudioSource a = GameObject.Find("ButtonSoundManager").GetComponent<AudioSource>();
		m.PlayBgMusic(E_THEME.e_Classic);
		// The classic theme is expected to loop "Music" at volume 0.3, while the graveyard theme
		// loops "Scary" at full volume.
		Assert.True(a.isPlaying && a.loop && a.volume == 0.3f && a.clip.name == "Music");
		m.PlayBgMusic(E_THEME.e_GraveYard);
		Assert.True(a.loop && a.volume == 1f && a.clip.name == "Scary");
		m.PlayBtnSound();
		// Button and game-over clips are one-shot, so loop must be off after PlayBtnSound.
		Assert.True(a.isPlaying && !a.loop && a.clip.name == "Xbutton");
		m.PlayGamoverClip();
		Assert.True(a.isPlaying && a.clip.name == "GameOver");
		// SOUND 1 means sound is off. Play() runs before each call, so the assertion proves the
		// method stops the source and does not merely skip starting it.
		PlayerPrefs.SetInt("SOUND", 1);
		foreach (Action f in new Action[] { () => m.PlayBgMusic(E_THEME.e_Classic), m.PlayBtnSound, m.PlayGamoverClip })
		{
			a.Play();
			f();
			Assert.False(a.isPlaying);
		}
	}

	[Fact]
	public void ButtonColorAnimation_PressTintsAndSwapsSprites()
	{
		T.Fresh();
		T.Cam();
		Sprite on = new Sprite(), off = new Sprite(), on1 = new Sprite(), off2 = new Sprite();
		// b tints through its mesh material. s and k swap sprites, and k is also a sound button
		// with a second sprite pair, m_ON1 and m_off2.
		ButtonColorAnimation b = Add<ButtonColorAnimation>("B"), s = Add<ButtonColorAnimation>("S", 3, 0, true), k = Add<ButtonColorAnimation>("K", -3, 0, true);
		s._isSprite = k._isSprite = k.mb_IsSound = true;
		s.m_ON = k.m_ON = on;
		s.m_off = k.m_off = off;
		k.m_ON1 = on1;
		k.m_off2 = off2;
		SpriteRenderer sr = s.GetComponent<SpriteRenderer>(), kr = k.GetComponent<SpriteRenderer>();
		T.Mouse(0, 0, true);
		Assert.Equal(new Color(0, 1, 0, 0.8f), b.renderer.material.color);
		// Before any press, the plain sprite button shows m_ON and the sound button, with SOUND
		// unset, shows m_off.
		Assert.True(sr.sprite == on && kr.sprite == off);
		T.Mouse(0, 0, false);
		Assert.Equal(Color.white, b.renderer.material.color);
		T.Mouse(-3, 0, true);
		Assert.Same(on, kr.sprite);
		T.Mouse(-3, 0, false);
		// With SOUND 1, re-enabling k is expected to switch it to the second pair: m_off2 at rest
		// and m_ON1 while pressed.
		PlayerPrefs.SetInt("SOUND", 1);
		k.gameObject.SetActive(false);
		k.gameObject.SetActive(true);
		Assert.Same(off2, kr.sprite);
		T.Mouse(-3, 0, true);
		Assert.Same(on1, kr.sprite);
		// A plain sprite button shows m_off while pressed and m_ON again on release.
		T.Mouse(3, 0, true);
		Assert.Same(off, sr.sprite);
		T.Mouse(3, 0, false);
		Assert.Same(on, sr.sprite);
	}

	[Fact]
	public void ButtonColorAnimation_BlinksEachSecondAndMovesToTarget()
	{
		T.Fresh();
		T.Cam();
		ButtonColorAnimation b = Add<ButtonColorAnimation>("B");
		b._blinking = true;
		// The colour is expected to be white at 0.2 s of accumulated time, green by 0.7 s and
		// white again by 1.1 s.
		Host.Run(0.2f);
		Assert.Equal(Color.white, b.renderer.material.color);
		Host.Run(0.5f);
		Assert.Equal(Color.green, b.renderer.material.color);
		Host.Run(0.4f);
		Assert.Equal(Color.white, b.renderer.material.color);
		Vector3 to = new Vector3(1, 2, 0);
		b.PlayAnimation(to, 5);
		Host.Frame();
		// The target (1, 2, 0) is about 2.236 away. One frame covers 0.2 at speed 5, so 1 s is
		// enough to reach it exactly.
		Assert.Equal(0.2f, b.transform.position.magnitude, 4);
		Host.Run(1);
		Assert.Equal(to, b.transform.position);
		b.transform.position = Vector3.zero;
		// Once the target is reached the animation stops, so moving the object away by hand is not
		// undone.
		Host.Frame();
		Assert.Equal(Vector3.zero, b.transform.position);
	}

	[Fact]
	public void LeaderBoard_SetScoresKeepsTopFiveAndBest()
	{
		T.Fresh();
		LeaderBoardScript l = T.Obj("L").AddComponent<LeaderBoardScript>();
		TextMesh[] t = l._scoreboard = new TextMesh[5];
		for (int i = 0; i < 5; i++)
		{
			t[i] = T.Obj("S" + i).AddComponent<TextMesh>();
			// Seeds the board with 50, 40, 30, 0 and 0.
			PlayerPrefs.SetInt("SCORE_BOARD" + i, i < 3 ? 50 - 10 * i : 0);
		}
		l.setScores(45);
		// After 45 is inserted the board is 50, 45, 40, 30, 0. The fifth slot still holds 0, and a
		// zero is expected to print as "-".
		Assert.Equal("-", t[4].text);
		l.setScores(60);
		// 60 goes on top and pushes the last 0 off, leaving the five highest scores. It also
		// becomes BESTSCORE.
		int[] w = { 60, 50, 45, 40, 30 };
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(w[i].ToString(), t[i].text);
			Assert.Equal(w[i], PlayerPrefs.GetInt("SCORE_BOARD" + i));
		}
		Assert.Equal(60, PlayerPrefs.GetInt("BESTSCORE"));
		Assert.Equal(60, l.getHighScore());
	}

	[Fact]
	public void GraveYard_TombsStandOnObstaclesAndSwapWithThem()
	{
		T.Fresh();
		GameObject tomb = T.Obj("Tomb");
		// The template starts inactive with its renderer off. The checks after EnableeGraveyard
		// therefore prove that method turns both on.
		tomb.AddComponent<MeshRenderer>().enabled = false;
		tomb.SetActive(false);
		MeshRenderer[] o = { T.Obj("O", 1, 2).AddComponent<MeshRenderer>(), T.Obj("O", 3, 4).AddComponent<MeshRenderer>() };
		o[0].tag = o[1].tag = "Obstacle";
		GraveYardManager m = T.Obj("G").AddComponent<GraveYardManager>();
		m.tombObjs = new[] { tomb };
		Host.Frame();
		var t = Host.Objects.FindAll(g => g.name == "Tomb(Clone)");
		// One tomb clone is expected per "Obstacle"-tagged object, created in the first frame.
		Assert.Equal(2, t.Count);
		m.EnableeGraveyard();
		for (int i = 0; i < 2; i++)
			Assert.True(t[i].activeSelf && t[i].transform.position == o[i].transform.position && t[i].renderer.enabled && !o[i].enabled);
		m.DisableGraveyard();
		for (int i = 0; i < 2; i++)
			Assert.True(!t[i].renderer.enabled && o[i].enabled);
	}

	[Fact]
	public void ChangeLightColor_PicksNewColourAndCyclesBackgrounds()
	{
		T.Fresh();
		ChangeLightColor c = T.Obj("Player").AddComponent<ChangeLightColor>();
		Material ob = c._ObstacleMat = new Material(), pl = c._PlayerMat = new Material(), tr = c._TrailMat = new Material(), bg = c._BgMaterial = new Material();
		Color32[] o = c._randCOlorObstacle = new[] { new Color32(9, 0, 0, 9), new Color32(0, 9, 0, 9) };
		Color32[] p = c._randCOlorPlayer = new[] { new Color32(0, 0, 9, 9), new Color32(9, 9, 0, 9) };
		Texture[] x = c._BgTextures = new[] { new Texture(), new Texture(), new Texture() };
		Texture[] y = c._BgGraveYardTextures = new[] { new Texture(), new Texture() };
		Host.Frame();
		// Each array has two colours, and a new pick is expected to differ from the last, so the
		// index alternates 1, 0, 1. The player colour is applied to both the player and trail
		// materials.
		foreach (int k in new[] { 1, 0, 1 })
		{
			c.ChangeColor();
			Assert.True(ob.GetColor("_EmisColor") == o[k] && pl.GetColor("_EmisColor") == p[k] && tr.GetColor("_EmisColor") == p[k]);
		}
		// Each call advances the background and then reads the texture it set on _MainTex.
		Func<Texture> bgNext = () => { c.ChangeBG(); return bg.GetTexture("_MainTex"); };
		MenuManager.e_currentTheme = E_THEME.e_GraveYard;
		Assert.Same(y[0], bgNext());
		Assert.Same(y[1], bgNext());
		// One DecreaseCounter followed by ChangeBG repeats the current texture: y[1] stays.
		c.DecreaseCounter();
		Assert.Same(y[1], bgNext());
		MenuManager.e_currentTheme = E_THEME.e_Classic;
		Assert.Same(x[1], bgNext());
		Assert.Same(x[2], bgNext());
		Assert.Same(x[0], bgNext());
		// Two decrements and one advance step back by one, wrapping from x[0] to the last texture,
		// x[2].
		c.DecreaseCounter();
		c.DecreaseCounter();
		Assert.Same(x[2], bgNext());
	}

	[Fact]
	public void EnemyFollow_ChasesPlayerAndResetsWhenEnabled()
	{
		T.Fresh();
		T.Obj("Player", 10).tag = "Player";
		EnemyFollow e = T.Obj("Enemy").AddComponent<EnemyFollow>();
		e.DefaultPosition = new Vector3(1, 0, 0);
		// The player is placed at x 10. After 0.1 s the enemy is expected at x 1.5.
		Host.Run(0.1f);
		Assert.Equal(1.5f, e.transform.position.x, 4);
		// Disabling and then re-enabling is expected to put the enemy back at DefaultPosition.
		e.DisableScript(false);
		e.DisableScript(true);
		Assert.Equal(e.DefaultPosition, e.transform.position);
	}

	[Fact]
	public void Waypoints_HeadForSecondPointThenWrap()
	{
		T.Fresh();
		WaypointManager w = T.Obj("W").AddComponent<WaypointManager>();
		w.mt_points = new[] { T.Obj("P0").transform, T.Obj("P1", 1).transform };
		Host.Frame();
		// The first move heads for P1, the second point, at 0.08 per frame.
		Assert.Equal(0.08f, w.transform.position.x, 4);
		Host.Run(0.24f);
		// Exact equality shows the last step stops on the point instead of overshooting.
		Assert.Equal(1f, w.transform.position.x);
		Host.Frame();
		// The next frame moves 0.08 back toward P0, so the route wraps to the first point after
		// the last.
		Assert.Equal(0.92f, w.transform.position.x, 4);
	}

	[Fact]
	public void PowerUp_SpawnsWaveEachSecondUntilDisabled()
	{
		T.Fresh();
		PowerUpScript p = T.Obj("P", 2, 3).AddComponent<PowerUpScript>();
		p.WavePrefab = T.Obj("Wave");
		p.WavePrefab.AddComponent<MeshRenderer>();
		p.WaveColors = new[] { Color.green };
		Predicate<GameObject> wave = g => g.name == "Wave(Clone)";
		Host.Frame();
		GameObject w = GameObject.Find("Wave(Clone)");
		// The first wave is spawned in the first frame at the power-up's position and tinted with
		// the only WaveColors entry.
		Assert.True(Host.Objects.FindAll(wave).Count == 1 && w.transform.position == p.transform.position);
		Assert.Equal(Color.green, w.renderer.material.color);
		Host.Run(1);
		Assert.Equal(2, Host.Objects.FindAll(wave).Count);
		Host.Run(1);
		Assert.Equal(2, Host.Objects.FindAll(wave).Count);
		// A destroyed GameObject converts to false, so the first wave is gone 2 s after it
		// spawned. Waves keep spawning, so the count stays at 2.
		Assert.False(w);
		p.enabled = false;
		// With the component disabled no new waves appear, and the existing ones expire within 2.1
		// s.
		Host.Run(2.1f);
		Assert.Empty(Host.Objects.FindAll(wave));
	}

	[Fact]
	public void Parallax_OffsetIsTimeTimesSpeed()
	{
		T.Fresh();
		ParallaxScroll p = Add<ParallaxScroll>("BG");
		p._Speed = 2;
		Host.Run(1);
		// The offset is elapsed time times _Speed: 1 s × 2 = 2.
		Assert.Equal(2f, p.renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void Rotate_TurnsAndMovesEachFrame()
	{
		T.Fresh();
		RotateScr r = T.Obj("R").AddComponent<RotateScr>();
		r.rotateVector = new Vector3(10, 0, 0);
		r.moveVector = new Vector3(1, 0, 0);
		// 0.04 s is two frames. Rotation and movement are added per frame, not scaled by time, so
		// two frames give 20° and x 2.
		Host.Run(0.04f);
		Assert.Equal(new Vector3(20, 0, 0), r.transform.eulerAngles);
		Assert.Equal(new Vector3(2, 0, 0), r.transform.position);
	}

	[Fact]
	public void FadeIn_RaisesAlphaGrowsThenDestroys()
	{
		T.Fresh();
		FadeIn f = Add<FadeIn>("F");
		Host.Frame();
		// Alpha starts at 0 after the first frame.
		Assert.Equal(0f, f.renderer.material.color.a);
		Host.Run(0.7f);
		// 35 steps of 0.025, 36 growths
		Assert.Equal(0.875f, f.renderer.material.color.a, 4);
		// Scale grows by 0.02 per frame: 1 + 36 × 0.02 = 1.72.
		Assert.Equal(1.72f, f.transform.localScale.x, 4);
		Host.Run(0.2f);
		Assert.False(f.gameObject);
	}

	[Fact]
	public void FadeOut_LowersAlphaOverTimeThenDestroys()
	{
		T.Fresh();
		FadeOut f = Add<FadeOut>("F");
		f._Time = 1;
		Host.Frame();
		Assert.Equal(1f, f.renderer.material.color.a);
		Host.Run(0.9f);
		// Alpha falls linearly over _Time: 1 − 0.9 / 1 = 0.1.
		Assert.Equal(0.1f, f.renderer.material.color.a, 3);
		Host.Run(0.14f);
		// 1.04 s exceeds _Time, so the object is destroyed.
		Assert.False(f.gameObject);
	}

	[Fact]
	public void TouchBody_GrabDragAndFling()
	{
		T.Fresh();
		ObjectTouchInteractionScr s = Body();
		T.Mouse(2, 0, true);
		// Touching the body fires the began callback once.
		Assert.Equal(1, began);
		T.Mouse(4, 0, true);
		// While held, the body follows the pointer from x 2 to x 4.
		Assert.True(s.transform.position == new Vector3(4, 0, 0));
		T.Mouse(4, 0, false);
		// force capped at 0.8, × 1500 × 0.02 s
		Assert.True(done == 1 && s.rigidbody.velocity == new Vector3(24, 0, 0));
	}

	[Fact]
	public void TouchBody_DeadZoneTimeLimitAndDeactivation()
	{
		T.Fresh();
		ObjectTouchInteractionScr s = Body();
		// A touch on restricterPosition is ignored, so no interaction begins.
		s.restricterPosition = new Vector3(2, 0, 0);
		T.Mouse(2, 0, true);
		T.Mouse(2, 0, false);
		Assert.Equal(0, began);
		s.restricterPosition = Vector3.zero;
		s.mbIsLimitedTouchDuration = true;
		s.mfLimitedTouchDuration = 0.5f;
		T.Mouse(2, 0, true);
		// With a 0.5 s limit the interaction is still running after 0.4 s. It completes on its own
		// by 0.6 s even though the touch is still held.
		Host.Run(0.4f);
		Assert.True(began == 1 && done == 0);
		Host.Run(0.2f);
		Assert.Equal(1, done);
		// This release comes after the timed completion and does not fire the complete callback
		// again: done stays 1.
		T.Mouse(2, 0, false);
		s.mbIsLimitedTouchDuration = false;
		T.Mouse(2, 0, true);
		T.Mouse(4, 0, true);
		// Deactivating mid-drag completes the interaction. The following release then adds no
		// fling velocity.
		s.deactivateTouch();
		T.Mouse(4, 0, false);
		Assert.True(began == 2 && done == 2 && s.rigidbody.velocity == Vector3.zero);
		// Touches while deactivated are ignored, so began stays 2 until activateTouch.
		T.Mouse(4, 0, true);
		T.Mouse(4, 0, false);
		s.activateTouch();
		T.Mouse(4, 0, true);
		Assert.Equal(3, began);
	}

	[Fact]
	public void TileManager_BuildsChosenPathOnce()
	{
		T.Fresh();
		GameObject p = T.Obj("Tile");
		p.transform.localScale = new Vector3(2, 2, 2);
		TileManager m = T.Obj("TM").AddComponent<TileManager>();
		m.mg_tilePrefab = p;
		// A 2 × 3 grid. Path index 1 selects d, whose two cells, (0, 0) and (1, 2), are the only
		// tiles built.
		m.mi_Rows = 2;
		m.mi_Cols = 3;
		m.mf_StartXpos = 1;
		m.mf_space = 0.5f;
		PathData d = new PathData();
		d._pathdata = new[] { new Vector2(0, 0), new Vector2(1, 2) };
		// Entry 0 is an empty PathData, so picking the wrong index would build nothing.
		m.Arr_pathData = new[] { new PathData(), d };
		m.mi_createPathIndex = 1;
		m.mb_CreateTile = true;
		Host.Frame();
		Transform r = GameObject.Find("TilemanagerParentNew").transform;
		Assert.Equal(2, Host.Objects.FindAll(g => g.transform.parent == r).Count);
		// x 1 + 2 × 1.5, y 1.5, both × scale 2
		Assert.True(GameObject.Find("12").transform.position == new Vector3(8, 3, 0));
		// The flag is cleared after building, so the path is built only once.
		Assert.False(m.mb_CreateTile);
	}

	[Fact]
	public void AdjustSize_ScalesForFourThree()
	{
		T.Fresh();
		Host.SetScreen(1024, 768);
		GameObject a = T.Obj("A", 1, 2), b = T.Obj("B", 1, 2);
		a.transform.localScale = new Vector3(1, 2, 1);
		a.AddComponent<iOS_AdjustSize>().mb_adjustposition = true;
		b.AddComponent<iOS_AdjustSize>().mb_isBG = true;
		Host.Frame();
		// At 1024 × 768 the y scale of 2 becomes 1.5, which is 2 × 768 / 1024. With
		// mb_adjustposition, y also moves from 2 to 2.1.
		Assert.True(a.transform.localScale == new Vector3(1, 1.5f, 1) && a.transform.position == new Vector3(1, 2.1f, 0));
		// A background only widens: x scale 1.26, with position unchanged.
		Assert.True(b.transform.localScale == new Vector3(1.26f, 1, 1) && b.transform.position == new Vector3(1, 2, 0));
	}

	[Fact]
	public void CameraAspectFix_SetsOrthoAspectAndPerspectiveFov()
	{
		T.Fresh();
		Host.SetScreen(1024, 768);
		Camera o = T.Cam(), p = T.Obj("P").AddComponent<Camera>();
		o.gameObject.AddComponent<iOS_CameraAspetFix>();
		p.gameObject.AddComponent<iOS_CameraAspetFix>();
		Host.Frame();
		// The orthographic camera gets aspect 768 / 1024 = 0.75, and the perspective camera gets a
		// field of view of 44.
		Assert.Equal(0.75f, o.aspect);
		Assert.Equal(44f, p.fieldOfView);
	}

	[Fact]
	public void Cam_FixesMainAspect()
	{
		T.Fresh();
		T.Cam().gameObject.AddComponent<Cam>();
		Host.Frame();
		// Cam is expected to force Camera.main's aspect to 1.6.
		Assert.Equal(1.6f, Camera.main.aspect);
	}
}
