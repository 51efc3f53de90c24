/*
 * Swings a barrier arm closed while BarrierControlCollider.closeBarrier is set, and turns the arm
 * into a light physics body when something hits it.
 */
using UnityEngine;

[System.Serializable]
public class LeftBarrierHinge : MonoBehaviour{
	
	public GameObject  pivot  ;
	public virtual void Start (){
		
	}
	
	public virtual void Update (){
		// Turns about -z at 30 degrees per second. The angle goes from 0, wraps to 360 and falls,
		// and stops once it reaches 270 or below.
		if((pivot.transform.eulerAngles.z > 270) || (pivot.transform.eulerAngles.z == 0))
			if(BarrierControlCollider.closeBarrier)
				pivot.transform.Rotate(-Vector3.forward, Time.deltaTime*30);
	}
	
	public virtual void OnCollisionEnter (Collision collision){
		Debug.Log("break");
		this.gameObject.AddComponent(typeof(Rigidbody));
		transform.rigidbody.mass = .3f;
		transform.rigidbody.AddForce(Vector3.forward* 100);
		}
		

	public virtual void Main (){}
	}
