/*
 * Handles a piece leaving this trigger. It ends the take state on the Puzzle component of
 * empty_LevelControl, resets the piece to Puzzle's Sx and Sy scale and pushes it 100 units along
 * z. It also moves the piece away from the left screen edge, removes its Rigidbody and sets
 * Puzzle.madeMove. Entering the trigger does nothing.
 */
using UnityEngine;

public class PovecajKomponentu : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        
    }

    void OnTriggerExit(Collider other)
    {
        Debug.Log("Exit " + other.transform.name);
        Debug.Log("Take OK!");
        GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().take = false;
        other.transform.localScale = new Vector3(GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().Sx, GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().Sy, other.transform.localScale.z);
        other.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z + 100);
        // This compares the piece with the left edge of the main camera's view in world units plus
        // half the piece's width. If x is smaller, the piece is shifted right and up by half its
        // size.
        if ((Camera.main.ViewportToWorldPoint(Vector3.zero).x) + other.transform.GetComponent<Renderer>().bounds.size.x / 2 > other.transform.position.x)
        {
            other.transform.Translate(other.transform.GetComponent<Renderer>().bounds.size.x / 2, other.transform.GetComponent<Renderer>().bounds.size.y / 2, 0);
        }
        Destroy(other.GetComponent<Rigidbody>());
        if (!Puzzle.madeMove)
        {
            Puzzle.madeMove = true;

        }
    }
    
}
