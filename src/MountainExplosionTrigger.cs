/*
 * Start hides the explosion and clears the static exploded flag, which all instances share. Any
 * collider entering the trigger shows it and sets the flag, which RockScript polls.
 */
using UnityEngine;

[System.Serializable]
public class MountainExplosionTrigger : MonoBehaviour{
	
	//gameobject has the trigger attached
	public Transform MountainExplosion1;
	[System.NonSerialized]
	public static bool exploded ;
	public GameObject  rock  ;
	
	
	public virtual void Start (){
		MountainExplosion1.active=false;	
		exploded=false;
		
	}	
	public virtual void Update (){}
	
	public virtual void OnTriggerEnter (Collider col){
		MountainExplosion1.active=true;	
		exploded=true;
	}
	

	public virtual void Main (){}
}
