using UnityEngine;

[System.Serializable]
public class start : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnMouseDown() {
		// Loads build index 1, so build-settings scene order decides the target.
		Application.LoadLevel(1);
	}
	
	public virtual void Main() {
	}
}
