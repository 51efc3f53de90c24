using UnityEngine;

[System.Serializable]
public class MountainExplosionTrigger : MonoBehaviour{
	
	//gameobject has the trigger attached
	public Transform MountainExplosion1;
	/// <summary>
	/// This is static so RockScript can read it without a reference. Start clears it on load.
	/// </summary>
	[System.NonSerialized]
	public static bool check ;
	public GameObject  rock  ;
	
	
	public virtual void Start (){
		MountainExplosion1.active=false;	
		check=false;
		
	}	
	public virtual void Update (){}
	
	public virtual void OnTriggerEnter (Collider col){
		MountainExplosion1.active=true;	
		check=true;
	}
	

	public virtual void Main (){}
}
