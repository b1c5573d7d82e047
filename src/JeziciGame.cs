using System.Xml;
using UnityEngine;

/// <summary>
/// On "empty_LevelControl" in GamePage; Puzzle calls Lokalizuj with the chosen language.
/// </summary>
public class JeziciGame : MonoBehaviour
{
    /// <summary>
    /// Loads the strings file of language jezik (SelectCategory.lokCategoryResources followed by
    /// the number, a TextAsset) and makes its root element Lokalizacija.xmlHolder. Without such a
    /// file the texts stay as they were.
    /// </summary>
    public void Lokalizuj(int jezik)
    {
        TextAsset tekst = Resources.Load<TextAsset>(SelectCategory.lokCategoryResources + jezik.ToString());
        if (tekst == null)
        {
            Debug.Log("Nema prevoda za jezik " + jezik + " u " + SelectCategory.lokCategoryResources);
            return;
        }
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(tekst.text);
        Lokalizacija.xmlHolder = xml.DocumentElement;
    }
}
