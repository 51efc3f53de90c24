/*
 * Moves its object along the child transforms of waypoints, turning toward the current one and
 * advancing the index once within 4 units. Update picks accelerating or braking from that index
 * and changes speedLimit at set indices. When the intro scene loops, train, IntroE1 and IntroEC
 * are reset together with it. Entering the checkpoint that matches the mission number read in
 * Start ends the level: it shows the clear panel, mutes audio and loads AdScene.
 */
using UnityEngine;

public class IntroEngine : MonoBehaviour {
	public float accel = 0.1f;
	private float inertia = 0.9f;
	public float speedLimit = 35f;
	private float minSpeed = 1f;
	private float stopTime = 1f;
	public Transform SteeringWheel;
	public float rotationDamping = 6.0f;
	public bool smoothRotation = true;
	public float newSteer;
	/// <summary>
	/// Static, so every IntroEngine shares one speed, which Update copies into currentSpeed1 each
	/// frame and Start sets back to 0.
	/// </summary>
	public static float currentSpeed=0;
	
	public static float currentSpeed1;
    public static bool holdBridge = false;
	private int functionState = 0;
	private bool accelState = false;
	private bool slowState = false;
	public Transform car;
    public Transform train;
	public IntroEngine1 IntroE1;
	public IntroEngineCarriage IntroEC;
	private Transform waypoint;
	public Transform waypoints;
	public int WPindexPointer;
    private bool slow1;
    private bool slow2=true;
	private float elapsedTime;
	int levelno;
	public GameObject[] speedmanagers;
	public GameObject levelclearPanel;
	public static bool levelClear=false;
	public UnityEngine.UI.Text levelNoText_RT;
	public UnityEngine.UI.Text levelNoText_LT;
	public GameObject moreLevels_textLt;
	public GameObject moreLevels_textRt;
    void Awake()
	{
		elapsedTime = 0.0f;
	}
	
	void Start()
	{
		currentSpeed=0.0f;
		WPindexPointer = 0;
		functionState = 0;
        // In the main menu levelno stays 0, so no checkpoint in OnTriggerEnter can match there.
        if (Application.loadedLevelName != "mainmenu") {
			levelClear=false;
		levelno = PlayerPrefs.GetInt ("Mission");
		// Missions 1 to 4 each leave exactly one of the four speed managers active; any other
		// value leaves all four as the scene had them.
		if (levelno == 1) {
			speedmanagers [0].SetActive (true);
			speedmanagers [1].SetActive (false);
			speedmanagers [2].SetActive (false);
			speedmanagers [3].SetActive (false);
		} else if (levelno == 2) {
			speedmanagers [1].SetActive (true);
			speedmanagers [0].SetActive (false);
			speedmanagers [2].SetActive (false);
			speedmanagers [3].SetActive (false);
		} else if (levelno == 3) {
			speedmanagers [2].SetActive (true);
			speedmanagers [0].SetActive (false);
			speedmanagers [1].SetActive (false);
			speedmanagers [3].SetActive (false);
		} else if (levelno == 4) {
			speedmanagers [3].SetActive (true);
			speedmanagers [2].SetActive (false);
			speedmanagers [1].SetActive (false);
			speedmanagers [0].SetActive (false);
		}
		print (levelno);}
	}
	
	void Update()
	{
		// In scene index 0, reaching waypoint 23 puts this object and the train back at fixed
		// positions and restarts all three waypoint chains at 0, so the run repeats.
		if ((Application.loadedLevel == 0) && (WPindexPointer == 23)) {
			transform.position=new Vector3 (-0.8847179f, 12.6789f, -51.91936f);
			train.transform.position=new Vector3 (-21.56789f,14.84404f,-30.53106f);
			IntroE1.WPindexPointer=0;
			IntroEC.WPindexPointer=0;
			WPindexPointer=0;
		}
		currentSpeed1 = currentSpeed;
		// Each limit is set while the index equals its value and holds until the next listed index
		// changes it, so from 38 to 49 the limit is 38.
		if (WPindexPointer == 38) {
			speedLimit=38f;
		}
		if (WPindexPointer == 50) {
			speedLimit=35f;
		}
		if (WPindexPointer == 81) {
			speedLimit=51f;
		}
		if (WPindexPointer == 112) {
			speedLimit=35f;
		}
		if (WPindexPointer == 218) {
			speedLimit=45f;
		}
		if (WPindexPointer == 229) {
			speedLimit=35f;
		}
		// slow1 starts false and slow2 true, so this block runs first: it accelerates up to 34,
		// brakes at 35 and 36, and at 37 hands over to the block below, which brakes from 91 to
		// 108 and hands back at 109. In the frame at 37 both blocks run, so Accell is called
		// twice.
		if (!slow1) {
			if (WPindexPointer <= 34||WPindexPointer>=37) {
				Accell ();
			} else {
				Slow ();
			}
			if(WPindexPointer==37)
			{
				slow2=false;
				slow1=true;
			}
		}
		if (!slow2) {
			if (WPindexPointer <= 90||WPindexPointer>=109) {
				Accell ();
			} else {
				Slow();
			}
			if(WPindexPointer==109)
			{
				slow1=false;
				slow2=true;
			}
		}
		
		
		// Once set here, the static flag stays true; nothing in this class clears it.
		if (WPindexPointer == 69) {
			holdBridge=true;
		}
		
		// Fetched after moving, so Accell and Slow steer toward the waypoint from the previous
		// frame; on the first frame it is null and they skip turning and advancing.
		waypoint = waypoints.GetChild(WPindexPointer);
	}
	
	void Accell()
	{
		if (accelState == false) {
			accelState = true;
			slowState = false;
		}
		
		if ( waypoint && smoothRotation )
		{
			Quaternion wpRotation = Quaternion.LookRotation(waypoint.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, wpRotation, Time.deltaTime * rotationDamping);
			// The wheel's roll follows the car's yaw in bands: at 300 degrees z is -300, at 180 it
			// is -350, from 210 to 280 and from 30 to 90 it is 0, and yaws below 30 or from 90 to
			// 150 leave the wheel unchanged.
			if(transform.eulerAngles.y>=280.0f)
			{
				SteeringWheel.transform.rotation=Quaternion.Euler(SteeringWheel.transform.eulerAngles.x,SteeringWheel.transform.eulerAngles.y,-transform.eulerAngles.y);
			}
			if((transform.eulerAngles.y<280.0f)&&(transform.eulerAngles.y>=210.0f))
			{
				SteeringWheel.transform.rotation=Quaternion.Euler(SteeringWheel.transform.eulerAngles.x,SteeringWheel.transform.eulerAngles.y,0);
			}
			if((transform.eulerAngles.y<210.0f)&&(transform.eulerAngles.y>=150.0f))
			{
				SteeringWheel.transform.rotation=Quaternion.Euler(SteeringWheel.transform.eulerAngles.x,SteeringWheel.transform.eulerAngles.y,-transform.eulerAngles.y-170.0f);
			}
			if((transform.eulerAngles.y<90.0f)&&(transform.eulerAngles.y>=30.0f))
			{
				SteeringWheel.transform.rotation=Quaternion.Euler(SteeringWheel.transform.eulerAngles.x,SteeringWheel.transform.eulerAngles.y,0);
			}
		}
		
		// The clamp comes after the move, so one frame can travel slightly above speedLimit; with
		// the default accel of 0.1, reaching 35 from 0 takes 350 seconds.
		currentSpeed += accel * Time.deltaTime;
		transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
		
		if (currentSpeed >= speedLimit)
		{
			currentSpeed = speedLimit;
		}
		
		if ((waypoint) && (Vector3.Distance(transform.position, waypoint.position) < 4.0f))
		{
			functionState = 1;
			WPindexPointer++;
			
			if (WPindexPointer >= waypoints.childCount)
			{
				WPindexPointer = 0;
			}
		}
	}
	/// <summary>
	/// Only the checkpoint named for the current mission ends the level; disabling this component
	/// stops Update, so this object stops moving.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("checkpoint")) {
			if ((other.gameObject.name.Equals ("checkpoint1")) && (levelno == 1)) {
				print ("level 1 cleared");
				levelclearftn();
				this.enabled=false;
			} else if ((other.gameObject.name.Equals ("checkpoint2")) && (levelno == 2)) {
				print ("level 2 cleared");
				levelclearftn();
				this.enabled=false;
			} else if ((other.gameObject.name.Equals ("checkpoint3")) && (levelno == 3)) {
				print ("level 3 cleared");
				levelclearftn();
				this.enabled=false;
			} else if ((other.gameObject.name.Equals ("checkpoint4")) && (levelno == 4)) {
				print ("level 4 cleared");
				levelclearftn();
				this.enabled=false;
			}
		}
	}
	void levelclearftn()
	{
		levelClear = true;
		// AudioListener.volume is a global setting, so every sound is silenced, not just this
		// object's.
		AudioListener.volume = 0;
		levelclearPanel.SetActive (true);
		levelNoText_RT.text = levelno.ToString ();
		levelNoText_LT.text = levelNoText_RT.text;
		if (levelno >=4) {
			moreLevels_textRt.SetActive(true);
			moreLevels_textLt.SetActive(true);
		}
		
		
		
		Application.LoadLevel ("AdScene");
	}
	
	void Slow() {
		if (slowState == false)
		{
			accelState = false;
			slowState = true;
		}
		
		if ( waypoint && smoothRotation )
		{
			Quaternion wpRotation = Quaternion.LookRotation(waypoint.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, wpRotation, Time.deltaTime * rotationDamping);
		}
		
		// At speedLimit 35 this removes about 2.33 per second, about 15 seconds from limit to
		// stop; snapping to 0 before the move keeps the car from reversing.
		currentSpeed -= (speedLimit/15.0f) * Time.deltaTime;
		
		if (currentSpeed <= minSpeed)
		{
			currentSpeed = 0;
			functionState = 0;
		}
		
		transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
		
		if ((waypoint) && (Vector3.Distance(transform.position, waypoint.position) < 4.0f))
		{
			functionState = 1;
			WPindexPointer++;
			
			if (WPindexPointer >= waypoints.childCount)
			{
				// Unlike Accell, running past the last waypoint holds on it instead of wrapping to
				// 0.
				WPindexPointer = waypoints.childCount-1;
			}
		}
		

	}
	
	
}
