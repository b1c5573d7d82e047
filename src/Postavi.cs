/*
 * Loads an image from a local file path into the shared static texture teks and shows it on this
 * object. The coroutine waits for the WWW request. On success it starts the gallery intro, fills
 * teks, rescales the object, assigns the texture and sets PodesiScenu.SetPhoneImage. On failure it
 * only logs the error.
 */
using UnityEngine;
using System.Collections;

public class Postavi : MonoBehaviour {
    public static Texture2D teks;
    private string imefajla = string.Empty;
    private string putanjaf = "/Puzzle/";


    void Awake()
    {

    }

    // Use this for initialization
    void Start () {
        
    }

    IEnumerator PostaviSliku(string path)
    {
        Debug.Log("Upao si ovde!");

            WWW www = new WWW("file:///" + path);

            yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().CallIntro();
            // LoadImageIntoTexture gives the texture the image's size; reading www.texture would
            // decode a new texture on each access.
            teks = new Texture2D(2, 2, TextureFormat.ARGB32, false);

            

            www.LoadImageIntoTexture(teks);

            // For a 1000x500 image, x becomes 1000/2500 = 0.4 and z becomes 0.2. Because z is
            // always 0.2, only x follows the aspect ratio.
            gameObject.transform.localScale = new Vector3(teks.width / (teks.height * 5f), gameObject.transform.localScale.y, teks.height / (teks.height * 5f));

            GetComponent<Renderer>().material.mainTexture = teks;
            PodesiScenu.SetPhoneImage = true;
        }
        else
        {
            Debug.Log(www.error);
        }
        www.Dispose();
    }

}
