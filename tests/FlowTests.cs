/*
 * Runs whole-game flows from T.Game(): swipes, hitting an obstacle and game over, pause and
 * continue, tutorial, graveyard theme, startup, menu labels, sound toggling, settings and
 * leaderboard, the back key and remove ads. Native calls are checked through "Native request: ..."
 * entries in T.Log. The M, P, Src and Bg shortcuts look their objects up again on every access, so
 * they stay valid across replays and reloads.
 */
using System;
using UnityEngine;
using Xunit;

public class FlowTests
{
	static MenuManager M { get { return Scenes.menu; } }

	static playermovement P { get { return M.mg_player.GetComponent<playermovement>(); } }

	static AudioSource Src { get { return GameObject.Find("ButtonSoundManager").GetComponent<AudioSource>(); } }

	static Texture Bg { get { return GameObject.Find("Background").renderer.sharedMaterial.GetTexture("_MainTex"); } }

	/// <summary>
	/// Turns the camera's z angle into a signed lean in (−180, 180]. For example, 350 becomes −10,
	/// so lean comparisons work across 0.
	/// </summary>
	static float Tilt()
	{
		float z = GameObject.Find("Main Camera").transform.eulerAngles.z;
		return z > 180 ? z - 360 : z;
	}

	static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	static void ToGameOver()
	{
		// Capped at 300 frames so a run that never ends cannot hang the test.
		for(int i = 0; i < 300 && M.mg_player.activeSelf; i++)
		{
			Host.Frame();
		}
	}

	[Fact]
	public void Swipes_TurnPlayerCameraAndCharacter()
	{
		T.Game();
		Program.Tap("Btn_PLAY");
		Transform p = P.transform, ch = GameObject.Find("Character").transform;
		string[] ways = { "right", "left", "up" };
		Vector3[] dirs = { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0) };
		float[] faces = { 270, 90, 0 };
		for(int i = 0; i < 3; i++)
		{
			float t = Tilt();
			Program.Swipe(ways[i]);
			Vector3 a = p.position;
			Host.Run(1);
			// Right, left and up are expected to set e_touch_status to 2, 1 and 0.
			Assert.Equal((e_swipeStatus)(2 - i), P.e_touch_status);
			// Each swipe moves the player 5 units in 1 s along its direction.
			Assert.True((p.position - a - dirs[i] * 5).magnitude < 1e-3f);
			Assert.Equal(faces[i], ch.eulerAngles.z);
			// Right raises the camera tilt, left lowers it and up straightens it toward 0.
			Assert.True(i == 0 ? Tilt() > t : i == 1 ? Tilt() < t : Mathf.Abs(Tilt()) < Mathf.Abs(t));
		}
	}

	[Fact]
	public void Obstacle_EndsRun_ReplyStartsNext_RatesAt25()
	{
		T.Game();
		// The first game over counts RATEAPPLICATION to 25 without a rate request. The next,
		// starting from 25, logs RateApplication and counts to 26.
		PlayerPrefs.SetInt("RATEAPPLICATION", 24);
		Program.Tap("Btn_PLAY");
		Texture bg = Bg;
		ToGameOver();
		// from y -3 to the obstacle's face at 11.5
		Assert.Equal("YOUR SCORE : 14", M.mtxt_yourScore.text);
		Assert.Equal("14", P.leaderBoard._scoreboard[0].text);
		Assert.Equal(14, PlayerPrefs.GetInt("BESTSCORE"));
		Assert.True(Src.isPlaying && Src.clip.name == "GameOver");
		Assert.True(M.mg_Replay.activeSelf && !M.mg_Menu2.activeSelf);
		// Menu2 appears between 0.28 s and 0.32 s after game over.
		Host.Run(0.28f);
		Assert.False(M.mg_Menu2.activeSelf);
		Host.Run(0.04f);
		Assert.True(M.mg_Menu2.activeSelf);
		Assert.Equal(25, PlayerPrefs.GetInt("RATEAPPLICATION"));
		Assert.DoesNotContain("RateApplication", T.Log);
		Program.Tap("Btn_Reply");
		Assert.True(M.mg_player.activeSelf && !M.mg_GameoverScene.activeSelf);
		Assert.Equal(new Vector3(0, -3, 0), P.transform.position);
		// Reply resets the player to (0, −3, 0) and picks a new background.
		Assert.NotSame(bg, Bg);
		ToGameOver();
		Assert.Contains("Native request: RateApplication", T.Log);
		Assert.Equal(26, PlayerPrefs.GetInt("RATEAPPLICATION"));
	}

	[Fact]
	public void Pause_ContinueKeepsRunAndBackground_AdWhenNoAds2()
	{
		T.Game();
		// With NOADS 1, pausing shows no full-screen ad. NOADS 2 later makes it show one.
		PlayerPrefs.SetInt("NOADS", 1);
		Program.Tap("Btn_PLAY");
		Host.Run(1);
		Texture bg = Bg;
		Program.Tap("Btn_Pause");
		Vector3 at = P.transform.position;
		int n = int.Parse(P.mtxt_timer.text);
		Assert.True(M.mg_PauseScene.activeSelf && !M.mg_PauseBtn.activeSelf);
		Assert.True(M.mg_Continue.activeSelf && !M.mg_Menu1.activeSelf);
		Host.Run(0.48f);
		Assert.False(M.mg_Menu1.activeSelf);
		// The player does not move while paused, and Menu1 appears after about 0.5 s.
		Assert.Equal(at, P.transform.position);
		Host.Run(0.04f);
		Assert.True(M.mg_Menu1.activeSelf);
		Assert.DoesNotContain("Show_FullScreen_Ads", T.Log);
		Program.Tap("Btn_Continue");
		Assert.True(!M.mg_PauseScene.activeSelf && M.mg_PauseBtn.activeSelf);
		// Unlike Reply, Continue keeps the background.
		Assert.Same(bg, Bg);
		Host.Run(1);
		Assert.True(P.transform.position.y > at.y + 4.9f);
		// Both movement and the timer text resume: the timer rises by 5 over 1 s.
		Assert.Equal(n + 5, int.Parse(P.mtxt_timer.text));
		PlayerPrefs.SetInt("NOADS", 2);
		Program.Tap("Btn_Pause");
		Assert.Contains("Native request: Show_FullScreen_Ads", T.Log);
	}

	[Fact]
	public void Tutorial_ShowsHandHidesBanner_FirstLaunchStartsIt()
	{
		// The flag is static and survives between facts, so it is cleared before each game start.
		// T.Game(true) starts the tutorial and sets FIRST_LAUNCH to 1.
		playermovement.mb_tutorial = false;
		T.Game(true);
		Assert.True(P.gameObject.activeSelf && P.mg_hand.activeSelf && !M.mg_menuscene.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FIRST_LAUNCH"));
		T.Game();
		playermovement.mb_tutorial = false;
		// On a later launch the player stays hidden until Btn_Tutorial is pressed, and that press
		// also hides the banner.
		Assert.False(P.gameObject.activeSelf);
		Program.Tap("Btn_Tutorial");
		Assert.True(P.gameObject.activeSelf && P.mg_hand.activeSelf && !M.mg_menuscene.activeSelf);
		Assert.Contains("Native request: Hide_Banner_Ads", T.Log);
	}

	[Fact]
	public void GraveYard_ShowsTombsAndPlaysScaryLoud()
	{
		T.Game();
		M.OnClassicThemeClicked();
		// The classic theme plays at volume 0.3.
		Assert.Equal(0.3f, Src.volume);
		Back();
		M.OnGraveYardButtonClicked();
		Host.Frame();
		// The graveyard shows three tombs and hides every obstacle renderer.
		Assert.Equal(3, Host.Objects.FindAll(g => g.name == "Tomb(Clone)" && g.renderer.enabled).Count);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Obstacle"), g => g.renderer.enabled);
		Assert.True(Src.isPlaying && Src.clip.name == "Scary" && Src.volume == 1);
		Assert.True(P.gameObject.activeSelf);
	}

	[Fact]
	public void Start_SplashLoadingBarThenTutorial_BackToMenu()
	{
		T.Fresh();
		Scenes.Start();
		Host.Frame();
		GUITexture s = GameObject.Find("Splash").GetComponent<GUITexture>();
		Host.Run(0.5f);
		// Halfway through the splash fade, alpha is near 0.5.
		Assert.InRange(s.color.a, 0.4f, 0.6f);
		// 4 s after LoadingScene.Start, plus the frame in which LoadingCs starts
		Host.Run(3.52f);
		Assert.Null(GameObject.Find("Splash"));
		Assert.Equal("Loading", Application.loadedLevelName);
		UnityEngine.UI.Slider b = GameObject.Find("LoadingBar").GetComponent<UnityEngine.UI.Slider>();
		// The loading bar holds at 20 for 3 s and then rises by 1 per frame.
		Assert.Equal(20, b.value);
		Host.Run(3);
		Assert.Equal(20, b.value);
		Host.Run(0.1f);
		float v = b.value;
		Host.Frame();
		Assert.Equal(v + 1, b.value);
		Host.Run(1.5f);
		Assert.Equal("Hypertrip", Application.loadedLevelName);
		// Without FIRST_LAUNCH the tutorial hand shows. Back returns to the menu and hides the
		// player.
		Assert.True(P.mg_hand.activeSelf && !M.mg_menuscene.activeSelf);
		Back();
		Assert.True(M.mg_menuscene.activeSelf && !M.mg_player.activeSelf);
	}

	[Fact]
	public void Menu_ShowsBestScoreRemoveAdsAndSoundImage()
	{
		T.Game();
		// With no best score the title reads "MAZE RUNNER". With BESTSCORE 7 it reads "BEST SCORE
		// : 7". REMOVE_ADS 1 hides the button, and SOUND 1 shows ImageOff.
		Assert.Equal("MAZE RUNNER", M.mtxt_bestScore.text);
		Assert.True(M.mg_RemoveAds.activeSelf);
		Assert.Equal("ImageOn", M.sound.sprite.name);
		T.Fresh();
		PlayerPrefs.SetInt("FIRST_LAUNCH", 1);
		PlayerPrefs.SetInt("BESTSCORE", 7);
		PlayerPrefs.SetInt("REMOVE_ADS", 1);
		PlayerPrefs.SetInt("SOUND", 1);
		Scenes.Game();
		Host.Frame();
		Assert.Equal("BEST SCORE : 7", M.mtxt_bestScore.text);
		Assert.False(M.mg_RemoveAds.activeSelf);
		Assert.Equal("ImageOff", M.sound.sprite.name);
	}

	[Fact]
	public void Sound_ButtonFlipsSoundAndImage_Sound1Silences()
	{
		T.Game();
		Program.Tap("Btn_Sound");
		// Btn_Sound flips SOUND from 0 to 1, which shows ImageOff and silences audio. Flipping
		// back plays the button click.
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		Assert.Equal("ImageOff", M.sound.sprite.name);
		Assert.False(Src.isPlaying);
		M.OnSoundButtonClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		Assert.Equal("ImageOn", M.sound.sprite.name);
		Assert.True(Src.isPlaying && Src.clip.name == "Xbutton");
		PlayerPrefs.SetInt("SOUND", 1);
		ButtonSoundManagerCs.Instance.PlayBgMusic(E_THEME.e_Classic);
		Assert.False(Src.isPlaying);
	}

	[Fact]
	public void Settings_ShowsPrefabWithClone()
	{
		T.Game();
		PlayerPrefs.SetInt("SCORE_BOARD0", 9);
		Program.Tap("Settings");
		Host.Frame();
		Assert.True(M._SettingsPrefab.activeSelf);
		// The cloned leaderboard reads SCORE_BOARD prefs and shows "-" for empty slots.
		Assert.Equal("9 - - - -", string.Join(" ", Array.ConvertAll(GameObject.Find("LeaderBoard(Clone)").GetComponentsInChildren<TextMesh>(), t => t.text)));
		M.OnLeaderBoardClicked();
		// Opening the leaderboard again adds a second clone.
		Assert.Equal(2, Host.Objects.FindAll(g => g.name == "LeaderBoard(Clone)").Count);
	}

	[Fact]
	public void LeaderBoard_ShowsScores_MenuButtonOnlyWhenMenuHidden()
	{
		T.Game();
		PlayerPrefs.SetInt("SCORE_BOARD0", 30);
		PlayerPrefs.SetInt("SCORE_BOARD1", 12);
		Program.Tap("Settings");
		Host.Frame();
		Assert.Equal("30 12 - - -", string.Join(" ", Array.ConvertAll(P.leaderBoard._scoreboard, t => t.text)));
		Program.Tap("Btn_MENU");
		// Btn_MENU does nothing while the menu scene is visible. It closes settings only once the
		// menu is hidden.
		Assert.True(M._SettingsPrefab.activeSelf);
		M.mg_menuscene.SetActive(false);
		Program.Tap("Btn_MENU");
		Assert.True(!M._SettingsPrefab.activeSelf && M.mg_menuscene.activeSelf);
	}

	[Fact]
	public void BackKey_QuitsOnMenu_LeavesBoardPlayPauseAndGameOver()
	{
		T.Game();
		Back();
		// Back on the main menu requests a quit. On the settings board it closes the board.
		Assert.True(Host.quitRequested);
		Program.Tap("Settings");
		Back();
		Assert.True(!M._SettingsPrefab.activeSelf && M.mg_menuscene.activeSelf);
		GameObject ads = GameObject.Find("AndroidEscapeButton").GetComponent<AndroidEscapeButton>()._VideoAdsPopup;
		// The three states are tutorial, paused and game over. From each, Back must restore the
		// menu, hide the game, close the video ads popup, stop audio and blank the timer.
		Action[] states = { () => Program.Tap("Btn_Tutorial"), () => { Program.Tap("Btn_PLAY"); Program.Tap("Btn_Pause"); }, () => { Program.Tap("Btn_PLAY"); ToGameOver(); } };
		foreach(Action state in states)
		{
			state();
			ads.SetActive(true);
			Assert.True(Src.isPlaying);
			Back();
			Assert.True(M.mg_menuscene.activeSelf && !M.mg_player.activeSelf && !M.mg_PauseScene.activeSelf && !M.mg_GameoverScene.activeSelf);
			Assert.True(!M.mg_PauseBtn.activeSelf && !P.mg_hand.activeSelf && !ads.activeSelf && !Src.isPlaying);
			Assert.Equal(" ", P.mtxt_timer.text);
		}
	}

	[Fact]
	public void RemoveAds_UnpaidKeepsButton_PaidHidesIt()
	{
		T.Game();
		Program.Tap("Btn_Removeads");
		Assert.Contains("Native request: InAppNonConsumable 1", T.Log);
		// An unpaid purchase only logs the request for item 1 and writes no REMOVE_ADS key. Once
		// mb_paid is set, REMOVE_ADS becomes 1 and the button hides.
		Assert.False(Host.Prefs.ContainsKey("REMOVE_ADS"));
		Assert.True(M.mg_RemoveAds.activeSelf);
		NativeInterface.mb_paid = true;
		M.OnRemoveAdsClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("REMOVE_ADS"));
		Assert.False(M.mg_RemoveAds.activeSelf);
	}
}
