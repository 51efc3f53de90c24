/*
 * Once MountainExplosionTrigger.exploded is set, gives this rock a Rigidbody and throws it toward
 * a point 80 units past the car along z.
 */
using UnityEngine;

[System.Serializable]
public class RockScript : MonoBehaviour{
	
	
	public int OneTime ;
	public Transform car ;
	
	
	public virtual void Start (){
		OneTime = 1;
		
	}
	
	public virtual void Update (){
		
		if(MountainExplosionTrigger.exploded && OneTime == 1)
		{
			this.gameObject.AddComponent(typeof(Rigidbody));
			Vector3 dir = (car.position+new Vector3(0,0,80) - transform.position);
			
			transform.rigidbody.mass = 0.3f;
			// The force grows with distance: a target 100 units away gives a force of 700. Raising
			// OneTime to 2 keeps this block from running again.
			transform.rigidbody.AddForce(dir *7);
			OneTime++;
		
		}
		
	}

	public virtual void Main (){}
}
