/*
 * Pauses and resumes the game with Escape, and draws a pause panel with three buttons while time
 * is stopped. Pausing saves the current time scale, then sets time and audio volume to zero.
 * Resuming restores both, taking the volume from the Volume preference. OnGUI treats a time scale
 * of 0 as paused. Before drawing, it calls hover, which resizes the button rectangles on each GUI
 * call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseMenu : MonoBehaviour{
	
	public Texture2D  Background  ;
	
	public Texture2D paused  ;
	public Texture2D menu ;
	public Texture2D restart ;
	public Texture2D resume ;
	public Rect DB_Rect  ;
	public Texture2D VRsplash ;
	public Rect paused_Rect  ;
	public Rect menu_Rect ;
	public Rect restart_Rect ;
	public Rect resume_Rect ;
	public bool splash ;
	public GUISkin skin_menu ;
	
	public bool soundcheck ;
	// The time scale when paused, which resuming restores (0.5 inside a slow-motion zone).
	float resumeTimeScale = 1;
	
	public Vector2 mousePos  ;
	
	
	public pauseMenu (){
		splash = true;
		soundcheck = true;
		
		
	}
	
	
	public virtual void Start (){
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Starts the game unpaused. A menu or restart load can happen while time is still 0,
		// because the time scale carries over between scenes.
		Time.timeScale = 1 ;
		
	}
	
	public virtual void Update (){
		
		
	if(Input.GetKeyDown(KeyCode.Escape)){
		soundcheck = !soundcheck;
		if (!soundcheck){
			resumeTimeScale = Time.timeScale;
			Time.timeScale = 0 ;
			AudioListener.volume = 0 ;
		}
		if(soundcheck){
			Time.timeScale = resumeTimeScale ;
			// When no Volume value has been saved, GetInt returns 0, so the game stays muted after
			// resuming.
			AudioListener.volume =  PlayerPrefs.GetInt("Volume") ;
		}
		
	}

}	

	public virtual void hover (){
		// Each button grows by 4 pixels on every side while a touch is down over it, and returns
		// to normal size once no touch remains. Example for an 800x480 screen with a 400x200
		// background: the menu button sits at x 400-200+40=240 and y 240.
		if(menu_Rect.Contains(mousePos)&& Input.touchCount > 0)
			menu_Rect = new Rect(Screen.width/2 - Background.width/2 +Background.width/10 -4 , Screen.height/2 -Background.height/2 + Background.height/2 -4 , 0.8f *menu.width + 8 , 0.8f *menu.height +8 );
		else if( Input.touchCount <1)
			menu_Rect = new Rect(Screen.width/2 - Background.width/2 +Background.width/10  , Screen.height/2 -Background.height/2 + Background.height/2  , 0.8f *menu.width  , 0.8f *menu.height );
		if(restart_Rect.Contains(mousePos)&& Input.touchCount > 0)
			restart_Rect = new Rect(Screen.width/2 - restart.width/2-4 , Screen.height/2 -Background.height/2 + Background.height/2 -4 , 0.8f *restart.width+8 , 0.8f *restart.height +8 );
		else if( Input.touchCount <1)
			restart_Rect =new Rect(Screen.width/2 - restart.width/2  , Screen.height/2 -Background.height/2 + Background.height/2  , 0.8f * restart.width , 0.8f *restart.height );
		if(resume_Rect.Contains(mousePos)&& Input.touchCount > 0)
			resume_Rect =new Rect(Screen.width/2 + restart.width /2-4 , Screen.height/2 -Background.height/2 + Background.height/2 -4 , 0.8f *resume.width+8 , 0.8f *resume.height+8 );
		else if( Input.touchCount <1)
			resume_Rect =new Rect(Screen.width/2 + restart.width /2  , Screen.height/2 -Background.height/2 + Background.height/2  , 0.8f *resume.width  , 0.8f *resume.height );
		
	}



	public virtual void OnGUI (){
		// GUI coordinates count y downward, so the y value is flipped before it is compared with
		// the button rectangles.
		mousePos = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		hover();
		
		// Only a time scale of exactly 0 counts as paused, so the 0.5 slow motion shows no panel.
		if (Time.timeScale == 0){
			
			DB_Rect = new Rect(Screen.width/2 -Background.width/2 , Screen.height/2 -Background.height/2 , Background.width , Background.height	);
			paused_Rect = new Rect(Screen.width/2 -Background.width/2 + Background.width /2- paused.width/2, Screen.height/2 -Background.height/2 + Background.height /8, paused.width , paused.height);
			
			
			// Draws the background 1.2 times its size and centred. A 400x200 texture becomes
			// 480x240, starting at x 160 on an 800-wide screen.
			GUI.DrawTexture(new Rect(Screen.width/2 -Background.width * 1.2f/2 , Screen.height/2 -Background.height * 1.2f /2 , Background.width *1.2f , Background.height*1.2f	), Background);
			
			
			
			GUI.DrawTexture(new Rect(Screen.width/2 -Background.width/2 + Background.width /2- paused.width/2, Screen.height/2 -Background.height/2 + Background.height /14, paused.width , paused.height), paused);
			
			if(GUI.Button(menu_Rect ,string.Empty, skin_menu.customStyles[13])){
				AudioListener.volume =  PlayerPrefs.GetInt("Volume") ;
				Debug.Log("menu");
				Application.LoadLevel(0);
				StartCoroutine(Load());
			}
			if(GUI.Button(restart_Rect,string.Empty, skin_menu.customStyles[14])){
				AudioListener.volume =  PlayerPrefs.GetInt("Volume") ;
				Application.LoadLevel(1);
				StartCoroutine(Load());
			}
			if(GUI.Button(resume_Rect,string.Empty, skin_menu.customStyles[15])){
					// Sets soundcheck to true, as Escape does, so the next Escape press pauses
					// again.
					soundcheck = true;
					Time.timeScale = resumeTimeScale ;
					AudioListener.volume =  PlayerPrefs.GetInt("Volume") ;
					
			}
			
		}

}


	public virtual IEnumerator Load (){
	// Shows the large activity indicator while the new scene loads. The zero-second wait yields
	// just one frame.
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(0);
}
	

	public virtual void Main (){}
}
