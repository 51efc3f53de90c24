/*
 * When this object enters a trigger collider whose name matches one of three marker names, it sets
 * one speed limit on all four train sections, and other names are ignored.
 */
using UnityEngine;

public class ManageSpeed : MonoBehaviour {

    /// <summary>
    /// Needs at least four entries, with indices 0 to 2 holding IntroEngineCarriage and index 3
    /// holding IntroEngine1, or the assignments below throw.
    /// </summary>
    public GameObject[] trainsects;

	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        // Names are compared exactly, so a renamed marker object changes nothing.
        if (col.gameObject.name.Equals("slowTrainSpeed"))  
        {
            print(col.gameObject.name);
            trainsects[0].GetComponent<IntroEngineCarriage>().speedLimit = 25;
            trainsects[1].GetComponent<IntroEngineCarriage>().speedLimit = 25;
            trainsects[2].GetComponent<IntroEngineCarriage>().speedLimit = 25;
            trainsects[3].GetComponent<IntroEngine1>().speedLimit = 25;
        }

        else if (col.gameObject.name.Equals("increaseTrainSpeed"))  
        {
            print(col.gameObject.name);
            trainsects[0].GetComponent<IntroEngineCarriage>().speedLimit = 60;
            trainsects[1].GetComponent<IntroEngineCarriage>().speedLimit = 60;
            trainsects[2].GetComponent<IntroEngineCarriage>().speedLimit = 60;
            trainsects[3].GetComponent<IntroEngine1>().speedLimit = 60;
        }

        else if (col.gameObject.name.Equals("slowTrainSpeed2"))  
        {
            print(col.gameObject.name);
            // This marker sets 30, slightly above the first slow marker's 25.
            trainsects[0].GetComponent<IntroEngineCarriage>().speedLimit = 30;
            trainsects[1].GetComponent<IntroEngineCarriage>().speedLimit = 30;
            trainsects[2].GetComponent<IntroEngineCarriage>().speedLimit = 30;
            trainsects[3].GetComponent<IntroEngine1>().speedLimit = 30;
        }
    }
}
