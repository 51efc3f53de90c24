using UnityEngine;

[System.Serializable]
public class BarrierControlCollider : MonoBehaviour{
	
	//gameobject has the trigger attached
	/// <summary>
	/// Static so both barrier hinges can read it without a reference. Start clears it on load.
	/// </summary>
	[System.NonSerialized]
	public static bool closeBarrier ;
	
	
	public virtual void Start (){
		closeBarrier=false;
		
	}	
	public virtual void Update (){}
	
	public virtual void OnTriggerEnter (Collider col){
		closeBarrier=true;
	}
	

	public virtual void Main (){}
}
