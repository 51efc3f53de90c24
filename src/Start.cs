using UnityEngine;

[System.Serializable]
public class start : MonoBehaviour {

	// Use this for initialization
	public virtual new void Start () {
	
	}
	
	// Update is called once per frame
	public virtual new void Update () {
	
	}
	
	public virtual new void OnMouseDown() {
		// Loads build index 1, so build-settings scene order decides the target.
		Application.LoadLevel(1);
	}
	
	public virtual new void Main() {
	}
}
