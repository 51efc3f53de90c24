/*
 * Brings game speed back to normal, a time scale of 1, when any collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class SlowTime1:MonoBehaviour{
	
	//gameobject has the trigger attached
	public virtual void Start (){}	
	public virtual void Update (){}
	
	public virtual void OnTriggerEnter (Collider col){
		Time.timeScale = 1;
		}
	

	public virtual void Main (){}
}
