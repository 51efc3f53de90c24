using System;
using AirpushSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static pauseMenu PauseMenu()
	{
		pauseMenu menu = Add<pauseMenu>("pauseMenu");
		menu.Background = new Texture2D(400, 300);
		menu.paused = new Texture2D(200, 60);
		menu.menu = menu.restart = menu.resume = new Texture2D(100, 50);
		menu.skin_menu = new GUISkin { customStyles = new GUIStyle[16] };
		Steps(1);
		return menu;
	}

	/// <summary>
	/// Clicks the centre of a rect given in GUI coordinates.
	/// </summary>
	static void Click(Rect button) => GUI.Click(new Vector2(button.x + button.width / 2, button.y + button.height / 2));

	static void Escape()
	{
		Input.Press(KeyCode.Escape);
		Steps(1);
	}

	[Fact]
	public void EscapePausesAndMutesAndAgainResumesAtTheSavedVolume()
	{
		// Escape mutes and stops time; a second Escape restores timeScale 1 and the saved Volume,
		// 1 here.
		PlayerPrefs.SetInt("Volume", 1);
		PauseMenu();
		Escape();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Escape();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void PausedButtonsResumeRestartOrGoToTheMenuAndGrowWhileTouched()
	{
		// Starting in AdScene makes both restart (level 1, GamePlay) and menu (level 0, mainmenu)
		// show up as a level change.
		Load("AdScene");
		pauseMenu menu = PauseMenu();
		Rect resting = menu.resume_Rect;
		Input.touchCount = 1;
		// GUI rects measure y downward and mousePosition measures it upward, so the point is
		// flipped against Screen.height to land just inside the resume button's top-left corner.
		Input.mousePosition = new Vector3(resting.x + 1, Screen.height - resting.y - 1, 0);
		Steps(1);
		Input.touchCount = 0;
		// While touched the button grows by 4 on each side, giving x - 4 and width + 8, and it
		// returns to its resting width once the touch ends.
		Assert.Equal((resting.x - 4, resting.width + 8), (menu.resume_Rect.x, menu.resume_Rect.width));
		Steps(1);
		Assert.Equal(resting.width, menu.resume_Rect.width);

		// Each button is clicked while paused, after Escape; restart loads a scene, so the menu is
		// rebuilt in AdScene before the menu button is clicked.
		Escape();
		Click(menu.resume_Rect);
		Steps(1);
		Assert.Equal(1, Time.timeScale);
		Escape();
		Click(menu.restart_Rect);
		Steps(1);
		Assert.Equal(1, Application.loadedLevel);

		Load("AdScene");
		menu = PauseMenu();
		Escape();
		Click(menu.menu_Rect);
		Steps(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// The three level buttons are level2 to level4, each with a single lock child whose active
	/// state Locked reads.
	/// </summary>
	static MainMenu Menu()
	{
		Load("mainmenu");
		GameObject go = new GameObject("MainMenu");
		go.AddComponent<AudioSource>();
		MainMenu menu = go.AddComponent<MainMenu>();
		menu.soundonbtn = new GameObject("soundon");
		menu.soundoffbtn = new GameObject("soundoff");
		menu.menuPanel = new GameObject("menuPanel");
		menu.levelPanel = new GameObject("levelPanel");
		menu.quitPanel = new GameObject("quitPanel");
		menu.InsertDevicePanel = new GameObject("InsertDevicePanel");
		menu.levelPanel.SetActive(false);
		menu.quitPanel.SetActive(false);
		GameObject[] buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = new GameObject("level" + (i + 2));
			new GameObject("lock").transform.parent = buttons[i].transform;
		}
		menu.level2btn = buttons[0];
		menu.level3btn = buttons[1];
		menu.level4btn = buttons[2];
		Add<EventSystem>("EventSystem");
		Steps(1);
		return menu;
	}

	static bool Locked(GameObject button) => button.transform.GetChild(0).gameObject.activeSelf;

	[Fact]
	public void SoundSettingIsSavedAndSwitchesTheButtonsAndMusic()
	{
		MainMenu menu = Menu();
		// With PlayerPrefs empty, starting the menu leaves Volume at 1 and the music playing.
		Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
		Assert.True(menu.audio.isPlaying);
		menu.Soundoff();
		// Each tuple holds the saved Volume, the listener volume, whether music plays, and which
		// sound button is shown.
		Assert.Equal((0, 0f, false, false, true), (PlayerPrefs.GetInt("Volume"), AudioListener.volume, menu.audio.isPlaying, menu.soundonbtn.activeSelf, menu.soundoffbtn.activeSelf));
		menu.Soundon();
		Assert.Equal((1, 1f, true, true, false), (PlayerPrefs.GetInt("Volume"), AudioListener.volume, menu.audio.isPlaying, menu.soundonbtn.activeSelf, menu.soundoffbtn.activeSelf));
	}

	[Fact]
	public void LevelsUnlockInOrderAndStartFromTheSelectedButton()
	{
		MainMenu menu = Menu();
		Assert.True(Locked(menu.level2btn));
		// Clearing level 1 unlocks only level 2, on the next frame.
		PlayerPrefs.SetString("Level1Clear", "True");
		Steps(1);
		Assert.False(Locked(menu.level2btn));
		Assert.True(Locked(menu.level3btn) && Locked(menu.level4btn));

		// startgame goes by the selected object's name: locked level3 changes nothing and leaves
		// Mission at the PlayerPrefs default 0, while level1 saves Mission 1 and loads GamePlay.
		EventSystem.current.SetSelectedGameObject(new GameObject("level3"));
		menu.startgame();
		Steps(1);
		Assert.Equal(("mainmenu", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("Mission")));
		EventSystem.current.SetSelectedGameObject(new GameObject("level1"));
		menu.startgame();
		Steps(1);
		Assert.Equal(("GamePlay", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("Mission")));
	}

	[Fact]
	public void EscapeTogglesTheQuitPanelWithAnAdOrLeavesLevelSelect()
	{
		MainMenu menu = Menu();
		// Escape on the main menu shows an interstitial and swaps the menu panel for the quit
		// panel.
		Assert.Contains("Unity Ads or AppLovin ad shown", Output(Escape));
		Assert.True(menu.quitPanel.activeSelf && !menu.menuPanel.activeSelf);
		menu.quitftn();
		// After quitftn, Escape brings back the menu panel and leaves the volume at 1.
		Escape();
		Assert.True(!menu.quitPanel.activeSelf && menu.menuPanel.activeSelf);
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains("Application.Quit", Output(menu.yesquit));
		string links = Output(() => { menu.moreftn(); menu.share(); menu.vrHighway(); menu.vrspeedStunt(); });
		// Splitting on a marker gives one more piece than it has matches, so subtracting 2 counts
		// both markers together; the four calls must print four link or share lines between them.
		Assert.Equal(4, links.Split("OpenURL https://").Length + links.Split("Share: ").Length - 2);

		// With levelselect set, the level panel replaces the menu panel; Escape then clears the
		// flag, destroys the menu, which then converts to false, and reloads mainmenu.
		MainMenu.levelselect = true;
		Steps(1);
		Assert.True(menu.levelPanel.activeSelf && !menu.menuPanel.activeSelf);
		Escape();
		Assert.False(MainMenu.levelselect);
		Assert.False((bool)menu);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLoadsTheSplashAndThenIgnoresEscape()
	{
		MainMenu menu = Menu();
		// Once the splash has been requested, Escape no longer opens the quit panel.
		menu.ShowSplashScene();
		Escape();
		Assert.False(menu.quitPanel.activeSelf);
		Assert.Equal("splash", Application.loadedLevelName);
	}

	[Fact]
	public void SplashShowsTheInterstitialAndAfterSixSecondsLoadsTheLevelSelect()
	{
		Load("splash");
		PluginTest splash = Add<PluginTest>("splash");
		splash.loadingBar = splash.gameObject.AddComponent<Image>();
		splash.progress = splash.gameObject.AddComponent<Text>();
		string ads = Output(() => Steps(1));
		Assert.Contains("banner hidden", ads);
		Assert.Contains("AdMob interstitial shown", ads);
		// frames starts at 1 for the frame already run, so 61 to 63 frames is about six seconds;
		// the bar then stands at 0.9 and the level select is flagged.
		int frames = 1;
		while (Application.loadedLevelName == "splash" && frames++ < 70) Steps(1);
		Assert.InRange(frames, 61, 63);
		Assert.Equal((0.9f, "90%"), (splash.loadingBar.fillAmount, splash.progress.text));
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.True(MainMenu.levelselect);
		MainMenu.levelselect = false;
	}

	[Theory]
	[InlineData(1, false, "Level1Clear", "GamePlay")]
	[InlineData(4, true, "Level4Clear", "mainmenu")]
	public void AdClosedOrFailedAfterAClearedLevelSavesTheNextMission(int mission, bool fails, string cleared, string next)
	{
		Load("AdScene");
		PlayerPrefs.SetInt("Mission", mission);
		DemoAdShow ad = Add<DemoAdShow>("AdScene");
		AdListenerManager listener = ad.m_AdListener = ad.gameObject.AddComponent<AdListenerManager>();
		ad.m_adManager = ad.gameObject.AddComponent<CallAdManager>();
		Assert.Contains("cached ad shown", Output(() => Steps(1)));
		// Without levelClear, closing the ad leaves Mission unchanged.
		listener.RaiseAdDestroyed();
		Assert.Equal(mission, PlayerPrefs.GetInt("Mission"));

		// levelClear is set only while the event is raised and cleared before the frame, so the
		// saved mission follows the state at the event; mission 1 then loads GamePlay, while
		// mission 4 goes to mainmenu with levelselect set.
		IntroEngine.levelClear = true;
		if (fails) listener.RaiseErrorOccurred();
		else listener.RaiseAdDestroyed();
		IntroEngine.levelClear = false;
		Steps(1);
		Assert.Equal((mission + 1, "True", next), (PlayerPrefs.GetInt("Mission"), PlayerPrefs.GetString(cleared), Application.loadedLevelName));
		Assert.Equal(mission == 4, MainMenu.levelselect);
		MainMenu.levelselect = false;
	}

	[Fact]
	public void AdMobInterstitialShowsOnceLoadedUnlessHidden()
	{
		// Builds a started AdMobCustom and, optionally, asks for a show or a hide before loading
		// finishes. A second load request must print nothing, and finishing the load shows the ad
		// only for a show that was not hidden.
		AdMobCustom Loaded(bool showFirst, bool hide)
		{
			AdMobCustom admob = Add<AdMobCustom>("admob");
			Steps(1);
			if (showFirst) admob.ShowInterstitial();
			if (hide) admob.HideInterstitial();
			Assert.Equal("", Output(admob.LoadAdmobIntertitialAd));
			Assert.Equal(showFirst && !hide, Output(() => InterstitialAd.FinishLoading()).Contains("interstitial shown"));
			return admob;
		}
		AdMobCustom cached = Loaded(false, false);
		// A loaded ad shows only once: showing again, or finishing another load, prints nothing.
		Assert.Contains("interstitial shown", Output(cached.ShowInterstitial));
		Assert.Equal("", Output(cached.ShowInterstitial) + Output(() => InterstitialAd.FinishLoading()));
		// After a show, a load request starts a new load, and after a failed load a further
		// request starts loading again.
		Assert.Contains("loading interstitial", Output(cached.LoadAdmobIntertitialAd));
		InterstitialAd.FinishLoading(failed: true);
		Assert.Contains("loading interstitial", Output(cached.LoadAdmobIntertitialAd));
		InterstitialAd.FinishLoading(failed: true);
		Loaded(true, false);
		Loaded(true, true);
	}

	[Fact]
	public void AdManagersReachTheirSdkCalls()
	{
		// Setting up the mediation manager and the AppLovin listener prints each SDK start, the
		// top banner and the listener's name.
		string setup = Output(() => { Add<MediationADS>(); Add<applovinID>("listener"); Steps(1); });
		Assert.Contains("Heyzap: started", setup);
		Assert.Contains("AdsManager: set up", setup);
		Assert.Contains("banner shown at top", setup);
		Assert.Contains("AppLovin: ad listener is listener", setup);
		MediationADS mediation = Add<MediationADS>();
		// Every button method must print something.
		foreach (Action button in new Action[] { mediation.MediationAD, mediation.InterstitialAD, mediation.mediationRewardedVideoAD,
			mediation.Mediationbanner, mediation.HideMediationbanner, mediation.AdmobInterstital, mediation.HideAdmobInterstitial,
			mediation.Admobbanner, mediation.HideAdmobbanner, mediation.ChartboostInterstital, mediation.LeadboltInterstital,
			mediation.HeyzapInterstital, mediation.unityAd })
			Assert.NotEqual("", Output(button));
		// virtualSkyAdsFtn loads AdScene on the next frame.
		mediation.virtualSkyAdsFtn();
		Steps(1);
		Assert.Equal("AdScene", Application.loadedLevelName);

		Assert.Contains("AdMob interstitial shown", Output(() => { Add<ads>(); Steps(1); }));
		int frames = 1;
		while (Application.loadedLevel != 1 && frames++ < 90) Steps(1);
		Assert.InRange(frames, 80, 82);
	}
}
