/*
 * Builds category names from the files in Assets/Resources/BrojFoldera. Start counts the files,
 * sizes both name arrays to that count and fills them. It then turns arrayNames into display
 * names, while arrayNamesTmp keeps the raw file names. Start also copies inspector values to
 * static fields so other scripts can read them.
 */
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectCategory : MonoBehaviour
{
    public GameObject prefabCategory;
    public static int numberOfObjects;
    public GameObject selectCategory;
    public String[] arrayNames;
    public static String[] arrayNamesTmp;
    public String[] Credit;
    public static String[] CreditStatic;
    private String pom;
    public Image icon;

    public static string nameCategoryResources;
    public static string lokCategoryResources;

    /// <summary>
    /// The relative path resolves against the process working directory.
    /// </summary>
    DirectoryInfo dir = new DirectoryInfo("Assets/Resources/BrojFoldera");
    public string rate_link;
    public static string rate_link_static;

    public int[] brojPuzliUnos;
    public static int[] brojPuzliStatic;

    // Use this for initialization
    void Start()
    {
        numberOfObjects = DirCount(dir); // vraca broj kategorija.

        arrayNames = new String[numberOfObjects];
        arrayNamesTmp = new String[numberOfObjects];

        // Arrays are reference types, so CreditStatic and brojPuzliStatic share the inspector
        // arrays and do not copy them.
        rate_link_static = rate_link;
        CreditStatic = Credit;
        brojPuzliStatic = brojPuzliUnos;
        NameDir(dir);
        PrintNameDir();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Counts only files, not subfolders, so the result equals fis.Length.
    /// </summary>
    public static int DirCount(DirectoryInfo d)
    {
        int i = 0;
        FileInfo[] fis = d.GetFiles();
        foreach (FileInfo fi in fis)
        {
            i++;
        }
        return i;
    }

    /// <summary>
    /// The arrays must hold at least as many entries as there are files; Start sizes them with
    /// DirCount just before this call.
    /// </summary>
    public void NameDir(DirectoryInfo d)
    {
        int i = 0;
        FileInfo[] fis = d.GetFiles();
        foreach (FileInfo fi in fis)
        {
            arrayNames[i] = fi.Name;
            arrayNamesTmp[i] = fi.Name;
            i++;
        }
    }

    /// <summary>
    /// Example: 01_Christmas_Greetings_Puzzles.meta loses its first three characters and has
    /// underscores replaced by spaces, then Remove drops the last five characters, giving Christmas
    /// Greetings Puzzles. A name shorter than eight characters makes Substring or Remove throw.
    /// </summary>
    public void PrintNameDir()
    {
        int i;
        for (i = 0; i < arrayNames.Length; i++)
        {
            arrayNames[i] = arrayNames[i].Substring(3, arrayNames[i].Length - 3);
            arrayNames[i] = arrayNames[i].Replace('_', ' ');
            arrayNames[i] = arrayNames[i].Remove(arrayNames[i].Length - 5);
        }
    }
}
