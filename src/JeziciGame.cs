using UnityEngine;

/// <summary>
/// On "empty_LevelControl" in GamePage; Puzzle calls Lokalizuj with the chosen language.
/// </summary>
public class JeziciGame : MonoBehaviour
{
    /// <summary>
    /// Loads the strings of language jezik into Lokalizacija.xmlHolder.
    /// </summary>
    public void Lokalizuj(int jezik)
    {
        Lokalizacija.Ucitaj(jezik);
    }
}
