/*
 * Moves a carriage along the children of waypoints, accelerating while IntroEngine1.speedup is
 * true and braking while it is false, so its pace follows that shared static flag. Accell wraps
 * back to the first waypoint after the last, while Slow stays on the last one.
 */
using UnityEngine;

public class IntroEngineCarriage : MonoBehaviour {
	public float currentSpeed;
	public float accel = 0.1f;
	private float inertia = 0.9f;
	public float speedLimit = 10f;
	private float minSpeed = 1f;
	private float stopTime = 1f;
	public float rotationDamping = 6.0f;
	public bool smoothRotation = true;
	public static bool speedup;
	public static bool slowdown=false;
	public static bool holdBridge = false;
	private int functionState = 0;
	private bool accelState = false;
	private bool slowState = false;
	private Transform waypoint;
	public Transform waypoints;
	public int WPindexPointer;
	private bool slow1;
	private bool slow2=true;
	private float elapsedTime;
	void Awake()
	{
		elapsedTime = 0.0f;
	}
	
	void Start()
	{
		WPindexPointer = 0;
		functionState = 0;
		// Runs before any waypoint is fetched, so this call only adds accel times deltaTime to the
		// speed and moves forward without turning.
		Accell ();
	}
	
	void Update()
	{
		if (!IntroEngine1.speedup) {
			Slow ();
		}
		else {
			Accell ();
		}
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
		}
		
		currentSpeed += accel * Time.deltaTime;
		transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
		
		if (currentSpeed >= speedLimit)
		{
			currentSpeed = speedLimit;
		}
		
		// Within 4 units the index advances; past the last child it wraps to 0.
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
		
		// Speed drops by speedLimit/15 per second, about 15 seconds from limit to stop, and is set
		// to 0 at or below minSpeed before the move, so the carriage never reverses.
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
				WPindexPointer = waypoints.childCount-1;
			}
		}
		
	}
}
