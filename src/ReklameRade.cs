/*
 * Logs a fixed message in Start when displayWarningText is set, and does nothing else.
 */
using UnityEngine;

public class ReklameRade : MonoBehaviour {


    public bool displayWarningText;

    
    void Awake () {
       
       
    }
	
	void Start () {

        if (displayWarningText)
        {
            Debug.Log("Ovo je editor");
        }
	
	}

    void Update()
    {

    }



}
