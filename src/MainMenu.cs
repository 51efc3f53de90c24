/*
 * Runs the main menu scene. Start restores the saved 0/1 sound setting from the "Volume" key and
 * syncs it to the on/off buttons and this object's audio source. Every frame, Update handles
 * Escape, keeps the level panel open while the static levelselect flag is set, and sets each of
 * the level 2–4 buttons from the previous level's "LevelNClear" value. startgame uses the clicked
 * button's name to pick a mission number, saves it as "Mission" and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// True while the quit panel is open; Escape flips it and noquit clears it.
	/// </summary>
	bool quitmenu;

	public GameObject soundonbtn;
	public GameObject soundoffbtn;
	public GameObject menuPanel;
	public GameObject levelPanel;
	public GameObject quitPanel;
	public GameObject level2btn;
	public GameObject level3btn;
	public GameObject level4btn;
	public GameObject InsertDevicePanel;
	/// <summary>
	/// Static, so it keeps its value across scene loads; while true, Awake hides the interstitial,
	/// Update forces the level panel open, and Escape reloads the menu with the flag cleared.
	/// </summary>
	public static bool levelselect=false;
	AdsManager manager;
	/// <summary>
	/// Set once ShowSplashScene starts a load; from then on Escape is ignored.
	/// </summary>
	bool loading;
	bool showad;
	string currentbtn;

	void Awake()
	{
		// Resets time scale to 1 in case a previous scene changed it, so the menu runs at normal
		// speed.
		Time.timeScale=1;
		loading=showad=false;
		manager=AdsManager.SharedObject();
		if(levelselect)
		{
			manager.HideAdmobInterstitial();
		}
	}

	void Start () {
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		quitmenu=false;
		// On first run volume becomes 1 and is stored; the cast of 1.0f gives 1.
		if(!PlayerPrefs.HasKey("Volume"))
		{
			AudioListener.volume=1;
			PlayerPrefs.SetInt("Volume",(int)AudioListener.volume);

		}
		else
		{
			AudioListener.volume=PlayerPrefs.GetInt("Volume");
		
		}

		// Only exactly 0 or 1 is handled; any other stored value leaves the buttons and music as
		// they are.
		if(AudioListener.volume==0)
		{
			soundoffbtn.SetActive(true);
			soundonbtn.SetActive(false);
			audio.Stop();
		
		}
		
		else if(AudioListener.volume==1)
		{
			soundonbtn.SetActive(true);
			soundoffbtn.SetActive(false);
			audio.Play();
		}

	}
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)&&!loading)
		{
			if(levelselect)
			{
				closelevelPanelftn();
			}
			else
			{
				// The first press opens the quit panel and asks for an ad; the next press goes
				// through noquit to restore the menu.
				quitmenu=!quitmenu;
				if(quitmenu)
				{
					quitPanel.SetActive(true);
					menuPanel.SetActive(false);
					showad=true;
					if(showad)
					{
						print("quitad");
						manager.showunityOrApplovin();
						showad=false;
					}
						
		
				}
				else
				{
					noquit();
				}
			}
		}
		if(levelselect)
		{
			showlevelScreen();
		}
		// A missing key reads as an empty string, so the first child of level 2's button stays
		// shown until level 1 is stored as "True"; levels 3 and 4 follow the same rule.
		if(PlayerPrefs.GetString("Level1Clear")=="True")
		{
			level2btn.transform.GetChild(0).gameObject.SetActive(false);
		}
		else
		{
			level2btn.transform.GetChild(0).gameObject.SetActive(true);
		}

		if(PlayerPrefs.GetString("Level2Clear")=="True")
		{
			level3btn.transform.GetChild(0).gameObject.SetActive(false);
		}
		else
		{
			level3btn.transform.GetChild(0).gameObject.SetActive(true);
		}

		if(PlayerPrefs.GetString("Level3Clear")=="True")
		{
			level4btn.transform.GetChild(0).gameObject.SetActive(false);
		}
		else
		{
			level4btn.transform.GetChild(0).gameObject.SetActive(true);
		}
	
	}

	public void showlevelScreen()
	{
		menuPanel.SetActive(false);
		levelPanel.SetActive(true);
	}

	public void ShowSplashScene()
	{
		loading=true;
		Application.LoadLevel("splash");
	}

	void closelevelPanelftn()
	{
		MainMenu.levelselect=false;
		Application.LoadLevel("mainmenu");
	}

	public void startgame()
	{
		// The level is chosen by the selected object's name, so only buttons named level1 to
		// level4 start a level.
		currentbtn=EventSystem.current.currentSelectedGameObject.name;
		if(currentbtn.Equals("level1"))
		{
			PlayerPrefs.SetInt("Mission",1);
			// Saved before the scene load so that the gameplay scene can read the mission number.
			PlayerPrefs.Save();
			loadlevel();
		}
		else if(currentbtn.Equals("level2"))
		{
			// If the previous level is not cleared, the click is ignored.
			if(PlayerPrefs.GetString("Level1Clear")=="True")
			{
				PlayerPrefs.SetInt("Mission",2);
				PlayerPrefs.Save();
				loadlevel();
			}

		}

		else if(currentbtn.Equals("level3"))
		{
			if(PlayerPrefs.GetString("Level2Clear")=="True")
			{
				PlayerPrefs.SetInt("Mission",3);
				PlayerPrefs.Save();
				loadlevel();
			}
		
		}

		else if(currentbtn.Equals("level4"))
		{
			if(PlayerPrefs.GetString("Level3Clear")=="True")
			{
				PlayerPrefs.SetInt("Mission",4);
				PlayerPrefs.Save();
				loadlevel();
			}
		
		}

	}
	void loadlevel()
	{
		InsertDevicePanel.SetActive(true);
		Application.LoadLevel("GamePlay");
		manager.HideBanner();
	}
	
	public void quitftn()
	{
		AudioListener.volume=0;
		quitPanel.SetActive(true);
		menuPanel.SetActive(false);
	}
	public void yesquit ()
	{
		Application.Quit();
	}
	public void noquit ()
	{
		quitmenu=false;
		// Restores the saved volume, which undoes the zero set by quitftn.
		AudioListener.volume=PlayerPrefs.GetInt("Volume");
		quitPanel.SetActive(false);
		menuPanel.SetActive(true);
	}
	public void moreftn()
	{
		Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");
	}

	public void share()
	{
		SocialNetworks.ShareURL("VR Car Vs Train","https://store.example/apps/details?id=com.example.vr.car.vs.train");
	}
	public void vrHighway()
	{
		Application.OpenURL("https://store.example/apps/details?id=com.example.speed.moto.rider");

	}
	public void vrspeedStunt()
	{
		Application.OpenURL("https://store.example/apps/details?id=com.example.vr.stunt.race");

	}
	public void Soundoff()
	{
		AudioListener.volume=0;
		// Both the listener and the stored value change, so later Start and noquit calls keep
		// sound off.
		PlayerPrefs.SetInt("Volume",0);
		audio.Stop();	
		soundoffbtn.active=true;
		soundonbtn.active=false;

		
		
	}
	public void Soundon()
	{
		AudioListener.volume=1;	
		PlayerPrefs.SetInt("Volume",1);
		soundonbtn.active=true;
		audio.Play();
		soundoffbtn.active=false;

		
	    
	    
	}
}
