/*
 * Watches the screen size and notifies the scene when it changes. Start resets the static
 * ScreenSize to the 360x600 canvas size and starts a polling coroutine. After any change in width
 * or height, ScreenSize holds the new pixel size and the PodesiScenu component on SetSettings is
 * told. DontDestroyOnLoad keeps the watcher alive across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class Resize : MonoBehaviour {
    private int lastWidth;
    private int lastHeight;
    public static Vector2 CanvasSize = new Vector2(360,600);
    public static Vector2 ScreenSize;
    private bool stay = true;

    /// <summary>
    /// Inits this class.
    /// </summary>
    void Awake() 
    {
        calculate_rects();
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Restores ScreenSize to the canvas size. The next detected change overwrites it with pixel
    /// values again.
    /// </summary>
    public static void InitSize()
    {
        ScreenSize = CanvasSize;
    }


    // Use this for initialization
    void Start () 
    {
        ScreenSize = CanvasSize;
        lastWidth = Screen.width;
        lastHeight = Screen.height;
        StartCoroutine(check_for_resize());
    }

    IEnumerator check_for_resize() 
    {
        // The first check happens two seconds after Start, and later checks every 0.3 seconds. A
        // rotation from 600x1000 to 1000x600 is therefore noticed within 0.3 seconds.
        yield return new WaitForSeconds(2.0f);

        while (stay)
        {
            if (lastWidth != Screen.width || lastHeight != Screen.height)
            {
                calculate_rects();
                lastWidth = Screen.width;
                lastHeight = Screen.height;
                ScreenSize.x = Screen.width;
                ScreenSize.y = Screen.height;
                GameObject.Find("SetSettings").GetComponent<PodesiScenu>().onScreenSizeChanged();
            }
            
            yield return new WaitForSeconds(0.3f);
        }
        
			
    }

    void OnDestroy() {
        // Clearing stay makes the polling loop exit at its next test.
        stay = false;
    }

    void calculate_rects() 
    {
        



    }
}
