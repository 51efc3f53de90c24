/*
 * Resets the time scale and shows a cached Airpush ad at start. When that ad is destroyed or
 * fails, LoadNextLevel saves mission progress and moves on. This happens only if
 * IntroEngine.levelClear is set. For Missions 1 to 3, "Mission" is raised by one, the matching
 * LevelNClear key is set to "True", and GamePlay is reloaded. For example, Mission 2 becomes 3 and
 * sets Level2Clear. Mission 4 saves 5 and opens mainmenu with MainMenu.levelselect set, and any
 * other value does nothing.
 */
using UnityEngine;
using AirpushSDK;
public class DemoAdShow : MonoBehaviour {

    public AdListenerManager m_AdListener;
    public CallAdManager m_adManager;
    private bool once;
	// Use this for initialization
	void Start () {

        // Restores normal speed, since a time scale of zero would freeze time-based updates in
        // this scene.
        Time.timeScale = 1;
        once = true;
        m_adManager.call_ShowCachedAd();
	}
    void OnEnable()
    {
        // Handlers are removed again in OnDisable, so the listener never calls into a disabled or
        // destroyed object.
        m_AdListener.OnAdDestroyed += LoadNextLevel;
        m_AdListener.OnAdStarted += AdStarted;
        m_AdListener.OnErrorOccurred += AdError;
    }
    void OnDisable()
    {
        m_AdListener.OnAdDestroyed -= LoadNextLevel;
        m_AdListener.OnAdStarted -= AdStarted;
        m_AdListener.OnErrorOccurred -= AdError;
    }
    void LoadNextLevel()
    {
        if (IntroEngine.levelClear)
        {
//+++++++++++++++++FOR THE MISSION MODE++++++++++++++++
//+++++++++++++++++FOR THE MISSION MODE++++++++++++++++
            if (PlayerPrefs.GetInt("Mission") == 1)
            {
                PlayerPrefs.SetInt("Mission", 2);
                PlayerPrefs.SetString("Level1Clear", "True");
                PlayerPrefs.Save();
                Application.LoadLevel("GamePlay");
            }
            else if (PlayerPrefs.GetInt("Mission") == 2)
            {
                PlayerPrefs.SetInt("Mission", 3);
                PlayerPrefs.SetString("Level2Clear", "True");
                PlayerPrefs.Save();
                Application.LoadLevel("GamePlay");
            }
            else if (PlayerPrefs.GetInt("Mission") == 3)
            {
                PlayerPrefs.SetInt("Mission", 4);
                PlayerPrefs.SetString("Level3Clear", "True");
                PlayerPrefs.Save();
                Application.LoadLevel("GamePlay");
            }
            else if (PlayerPrefs.GetInt("Mission") == 4)
            {
                PlayerPrefs.SetInt("Mission", 5);
                PlayerPrefs.SetString("Level4Clear", "True");
                PlayerPrefs.Save();
				Application.LoadLevel("mainmenu");
                MainMenu.levelselect = true ;
            }
//+++++++++++++++++FOR THE MISSION MODE++++++++++++++++
//+++++++++++++++++FOR THE MISSION MODE++++++++++++++++
        }
    }
	void AdStarted(){
	}
	void AdError()
	{
        Debug.Log("error occured");
		// A failed ad still advances progress, so the player is not left stuck on this scene.
		LoadNextLevel ();
	}
}
