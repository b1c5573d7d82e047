using System.Xml;
using UnityEngine;

/// <summary>
/// The texts of the chosen language. xmlHolder is the root element of that language's strings
/// file, and ChildNodes[i] is string i. Jezici and JeziciGame set it.
/// </summary>
public static class Lokalizacija
{
    public static XmlNode xmlHolder;

    /// <summary>
    /// Loads the strings file of language jezik (SelectCategory.lokCategoryResources followed by
    /// the number, a TextAsset) and makes its root element xmlHolder. Without such a file the
    /// texts stay as they were.
    /// </summary>
    public static void Ucitaj(int jezik)
    {
        TextAsset tekst = Resources.Load<TextAsset>(SelectCategory.lokCategoryResources + jezik.ToString());
        if (tekst == null)
        {
            Debug.Log("Nema prevoda za jezik " + jezik + " u " + SelectCategory.lokCategoryResources);
            return;
        }
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(tekst.text);
        xmlHolder = xml.DocumentElement;
    }
}
