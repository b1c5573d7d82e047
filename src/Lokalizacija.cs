using System.Xml;

/// <summary>
/// The texts of the chosen language. xmlHolder is the root element of that language's strings
/// file, and ChildNodes[i] is string i. Jezici and JeziciGame set it.
/// </summary>
public static class Lokalizacija
{
    public static XmlNode xmlHolder;
}
