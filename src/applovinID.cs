using UnityEngine;

public class applovinID : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The listener is registered by this object's name.
		AppLovin.SetUnityAdListener(gameObject.name);
	}
	


}
