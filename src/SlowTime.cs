/*
 * Halves game speed for everything when any collider enters this trigger, by setting the global
 * Time.timeScale.
 */
using UnityEngine;

[System.Serializable]
public class SlowTime : MonoBehaviour{
	
	//gameobject has the trigger attached
	public virtual void Start (){}	
	public virtual void Update (){}
	
	public virtual void OnTriggerEnter (Collider col){
		Time.timeScale = 0.5f;
		}
	

	public virtual void Main (){}
}
