/*
 * Swings its pivot about +z at 30 degrees per second while BarrierControlCollider.closeBarrier is
 * set. A collision adds a light Rigidbody and pushes it along +z.
 */
using UnityEngine;

[System.Serializable]
public class RightBarrierHinge : MonoBehaviour{
	
	public GameObject  pivot1  ;
	public virtual void Start (){}
	
	
	
	public virtual void Update (){
		// Stops at 90. If z starts at or above 90, for example a wrapped 350, the arm never moves.
		if(pivot1.transform.eulerAngles.z < 90)
			if(BarrierControlCollider.closeBarrier)
				pivot1.transform.Rotate(Vector3.forward,Time.deltaTime * 30);
	}
	public virtual void OnCollisionEnter (Collision collision){
		Debug.Log("break");
		this.gameObject.AddComponent(typeof(Rigidbody));
		transform.rigidbody.mass = 0.3f;
		transform.rigidbody.AddForce(Vector3.forward * 100);
		}

	public virtual void Main (){}
}
