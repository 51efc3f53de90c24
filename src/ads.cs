using UnityEngine;

public class ads : MonoBehaviour {

	void Start () {
		// The scene at build index 1 loads after 8 seconds, whether or not the ad has closed.
		Invoke("Adsoff",8);
		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Adsoff () {
		
				Application.LoadLevel(1);
				
		}
}
