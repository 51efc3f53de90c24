/*
 * On every editor gizmo pass, rebuilds Waypoints from the Transforms under this object and prints
 * how many there are.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class path : MonoBehaviour{
	
	public path (){
		rayColor = Color.white;
		
	}
	
	public Color rayColor ;
	
	public Array Waypoints ;
	
	
	public virtual void OnDrawGizmos (){
		Gizmos.color = rayColor;
		Waypoints = new Array();
		Array children = new Array(transform.GetComponentsInChildren(typeof(Transform)));
		foreach (Transform child in children){
			// GetComponentsInChildren includes this object's own transform, so this check skips
			// it. Writing at index length appends to the array.
			if(child != transform)
				Waypoints[Waypoints.length] = child;
		}
		print(Waypoints.length);
		
	}


	public virtual void Main (){}
}
