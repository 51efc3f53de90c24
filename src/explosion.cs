/*
 * Hides the assigned explosion at start. Whenever any collider enters this trigger, it shows the
 * explosion and logs "Enter".
 */
using UnityEngine;

[System.Serializable]
public class explosion : MonoBehaviour{
	
	//gameobject has the trigger attached
	public Transform explode;
	
	
	public virtual void Start (){
		explode.active=false;	
		}
	public virtual void Update (){
		}
	
	public virtual void OnTriggerEnter (Collider col){
		explode.active=true;	
		Debug.Log("Enter");
		}
	

	public virtual void Main (){}
}
