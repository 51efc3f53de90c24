/*
 * Drives its object along the children of waypoints; Update calls Accell every frame, so it speeds
 * up to speedLimit and loops back to the first waypoint after the last. IntroEngine resets its
 * WPindexPointer when the intro loops. IntroEngineCarriage reads the static speedup flag to choose
 * between accelerating and braking.
 */
using UnityEngine;

public class IntroEngine1 : MonoBehaviour {
	public float currentSpeed;
	public float accel = 0.1f;
	private float inertia = 0.9f;
	public float speedLimit = 10f;
	private float minSpeed = 1f;
	private float stopTime = 1f;
	public float rotationDamping = 6.0f;
	public bool smoothRotation = true;
	
	public static bool holdBridge = false;
	private int functionState = 0;
	private bool accelState = false;
	private bool slowState = false;
	public static bool speedup = true;
	public static bool slowdown;
	private Transform waypoint;
	public Transform waypoints;
	public int WPindexPointer;
	public GameObject []trainsects;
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
	}
	
	void Update()
	{
		

		Accell();
		
		// Fetched after moving, so steering uses the previous frame's waypoint; on the first frame
		// it is null, which skips turning and advancing.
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
		
		// Speed is clamped after the move, so a frame can travel slightly above speedLimit; at the
		// default accel of 0.1, reaching 10 from 0 takes 100 seconds.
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
	/// Brakes at speedLimit/15 per second, about 0.67 at the default limit of 10, snaps to 0 at or
	/// below minSpeed, and stays on the last waypoint rather than wrapping.
	/// </summary>
	void Slow()
	{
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
