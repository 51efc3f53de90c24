using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class PluginTest : MonoBehaviour {

	string levelName; 
    public Image loadingBar;
    private AsyncOperation async; //Hold info for scene loading
    public Text progress;
    
 	AdsManager manager;
    bool showingBanner;
    void Awake()
    {
		levelName = "mainmenu";
		manager = AdsManager.SharedObject();
		// Invoke uses scaled time; a timeScale of 0 left from another scene would keep the menu
		// load from firing.
		Time.timeScale = 1;
		manager.HideBanner ();
		manager.ShowAdmobInterstitial ();
		// Gives the interstitial six seconds before the menu starts loading.
		Invoke ("LoadMenueScene", 6f);
    }
   
	void LoadMenueScene(){
		MainMenu.levelselect = true;
		StartCoroutine (LoadALevel (levelName));

	}
    private IEnumerator LoadALevel(string levelName)
    {
		
       async = Application.LoadLevelAsync(levelName); //Starts an asynchronous load of the level
       
		yield return async; //Return the Asynchronous value so we know the loading state
        
        
    } 


    /// <summary>
    /// async stays null until LoadMenueScene runs. Example: progress 0.456 shows "46%".
    /// </summary>
    void Update()
    { 

        //Is async not equal to null (Is there an aync operation running?)
        if (async != null)
        {
            //If there is, set the loading bars fill to the async's progress value. 
            //async.progress is a normalized float between 0 and 1. 
            loadingBar.fillAmount = async.progress;
            progress.text = Mathf.RoundToInt(async.progress*100)+"%";

        }


  
    }

}
