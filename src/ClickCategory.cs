/*
 * Selects the first puzzle category. clickCategory derives the category number from a fixed name,
 * stores it with the resource paths and the puzzle count in static fields, then loads the
 * GalleryPage scene. Awake stores the component in instance, so other scripts can call
 * clickCategory once this object has awoken.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClickCategory : MonoBehaviour
{
    public static ClickCategory instance;
    private string categoryNumber;
    private int number;

    public static int num_category; //Redni broj cetegorije;
    public static int kategorijaBrojPuzli;
    public static string rateURL;
    public static string share_text;
    public static string CREDIT;

    private string pom_share_text;

    void Awake()
    {
        instance = this;
    }

    void Update () {
	
	}


    public void clickCategory()
    {
        categoryNumber = "SelectCategory_1";
        // The prefix SelectCategory_ is 15 characters long, so this leaves "1". The parse, the
        // minus one and the plus one then give num_category 1.
        categoryNumber = categoryNumber.Substring(15, categoryNumber.Length - 15);
        number = int.Parse(categoryNumber);
        number = number - 1;

        num_category = number + 1;


        SelectCategory.nameCategoryResources = "BrojFoldera/01_Christmas_Greetings_Puzzles/Start/Slike/";
        SelectCategory.lokCategoryResources = "BrojFoldera/01_Christmas_Greetings_Puzzles/Lokalizacija/";
        kategorijaBrojPuzli = 20; // U svakoj kategoriji ce biti od pocetka do kraja 20 slika, 
         
        Application.LoadLevel("GalleryPage");

    }
}
