/*
 * Drives the camera from the device gyroscope. Start puts a new "camParent" object between the
 * camera and its old parent, then tilts that parent to a base pose for the current landscape
 * direction and picks a matching correction quaternion. Each frame, Update sets the camera's local
 * rotation to the gyro attitude times that correction. Start also applies the saved volume.
 */
using UnityEngine;

public class gyroCam : MonoBehaviour {

	private Gyroscope gyro;
	Quaternion rotFix;

	// Use this for initialization
	void Start () {
		AudioListener.volume=PlayerPrefs.GetInt("Volume");
		Transform par = transform.parent;
			GameObject gameObj = new GameObject("camParent");
			gameObj.transform.position = transform.position;
			transform.parent = gameObj.transform;
			gameObj.transform.parent = par;

			Input.gyro.enabled = true;

			if (Screen.orientation == ScreenOrientation.LandscapeRight)
				{
					gameObj.transform.eulerAngles = new Vector3 (90f, transform.eulerAngles.y, 0);
				} 
				else if (Screen.orientation == ScreenOrientation.LandscapeLeft)
				 {
					gameObj.transform.eulerAngles = new Vector3 (90f, 90f, -90f);	 
				}

			if(Screen.orientation == ScreenOrientation.LandscapeRight)		
			{
				// (0,0,0.7071,0.7071) is a 90° turn about Z; (0,0,1,0) is a 180° turn about Z.
				rotFix=new Quaternion(0,0,0.7071f,0.7071f);
			}
			else if(Screen.orientation == ScreenOrientation.LandscapeLeft)
			{
				rotFix=new Quaternion(0,0,1,0);
			}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Uses local rotation, so the parent's base tilt is added on top of the gyro attitude.
		transform.localRotation= Input.gyro.attitude * rotFix;
		Debug.Log(Input.gyro.attitude);
	}


}
