/*
 * Shows IntroEngine.currentSpeed times five, rounded, in this object's TextMesh. Five seconds
 * after start, change and change1 call each other every 0.1 seconds and toggle fluctuate.
 */
using UnityEngine;

[System.Serializable]
public class speedText : MonoBehaviour{
	public bool fluctuate  ;
	
	public Transform car ;
	
	public int  speed  ;
	public virtual void Start (){Invoke("change", 5);}
	public virtual void Update (){
		// The shown value is one below the rounded speed except while fluctuate is true. For
		// example, a speed of 12.2 gives 61, so the text shows 60 and flickers to 61.
		if(fluctuate) 
			speed = 0;
		else
			speed = -1;
		
		((TextMesh)GetComponent(typeof(TextMesh))).text = string.Format("{000}", Mathf.Round (IntroEngine.currentSpeed*5)+speed);
	}
	
	
	
	public virtual void change (){
		fluctuate= true;
		Invoke("change1", 0.1f);
		
	}

	public virtual void change1 (){
		fluctuate = false;
		Invoke("change", 0.1f);
		
	}

	
	public virtual void Main (){}
}
