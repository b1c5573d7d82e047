using UnityEngine;

/// <summary>
/// On "Language" in GalleryPage; PodesiScenu calls Lokalizuj with the chosen language.
/// </summary>
public class Jezici : MonoBehaviour
{
    /// <summary>
    /// Loads the strings of language jezik into Lokalizacija.xmlHolder.
    /// </summary>
    public void Lokalizuj(int jezik)
    {
        Lokalizacija.Ucitaj(jezik);
    }
}
