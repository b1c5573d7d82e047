/*
 * Relays calls to the GalleryScene component on the Main Camera object, which is found by name
 * again on every call. The methods either pass a flag to setP, or pass an index br and a child
 * name, slikaA or slikaB, to MoveChild or RenderChild. The target object is named down followed by
 * GalleryScene's broj or backChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class Provera : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// CheckAnimationB passes false to setP, and CheckAnimationE passes true.
    /// </summary>
    public void CheckAnimationB()
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(false);
    }

    public void CheckAnimationE()
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(true);
    }





    /// <summary>
    /// The target name is built from the current broj, so broj 3 gives down3. GameObject.Find
    /// returns null when no active object has that name. The log line repeats the same name and br.
    /// </summary>
    public void changeLayerB(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down"+GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br,"slikaB");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }
    
    public void changeLayerA(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br,"slikaA");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }

    /// <summary>
    /// Same lookup as changeLayerA, but this calls RenderChild instead of MoveChild.
    /// </summary>
    public void RenderLayerA(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }
    
    public void RenderLayerB(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj + " " + br);
    }

    /// <summary>
    /// Unlike the other render methods, this one builds the name from backChange instead of broj,
    /// while still using the slikaB child.
    /// </summary>
    public void RenderLayerBack(int br)
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().backChange), br, "slikaB");
        Debug.Log("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().backChange + " " + br);
    }

    public void changeLayerABBack(int br)
    {
    }
}
