/*
 * Handles taps on a memory-game card by writing each pick into the shared MemoryGame.instance
 * state. The first tap records the card's number and object, and the second tap records the other
 * card. Each tap shows the sprite at numberField from the image array chosen by CategoriesChoose.
 * When the second card is released, the two numbers are compared as strings: a match calls
 * Completed and locks the card, and a mismatch calls WaithInum. Taps do nothing while the quit or
 * game-over panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickMemory : MonoBehaviour
{

    /// <summary>
    /// Index into the sprite arrays. Two cards form a pair when they hold the same value; for
    /// example, both holding 3 gives "3" == "3" on release.
    /// </summary>
    public int numberField;

    public void OnMouseDown()
    {
        if (!MemoryGame.instance.quitPanel.activeInHierarchy && !MemoryGame.instance.GameOverPanel.activeInHierarchy)
        {
            if (string.IsNullOrEmpty(MemoryGame.instance.prviKlik))
            {
                MemoryGame.instance.prviKlik = numberField.ToString();
                // If CategoriesChoose is outside 0 to 3, no sprite is set, but the pick is still
                // recorded.
                if (MemoryGame.instance.CategoriesChoose == 0)
                {
                    gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages[numberField];
                }
                else if (MemoryGame.instance.CategoriesChoose == 1)
                {
                    gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages1[numberField];

                }
                else if (MemoryGame.instance.CategoriesChoose == 2)
                {
                    gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages2[numberField];

                }
                else if (MemoryGame.instance.CategoriesChoose == 3)
                {
                    gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages3[numberField];

                }




                MemoryGame.instance.firstGamoObj = gameObject;

                // Disabling the collider keeps the first card from being tapped again as the
                // second pick.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            else if (string.IsNullOrEmpty(MemoryGame.instance.drugiKlik))
            {
                MemoryGame.instance.secondGamoObj = gameObject;

                // A card whose name equals the first card's undoes the second pick, so only the
                // first pick stays recorded.
                if (MemoryGame.instance.secondGamoObj.name != MemoryGame.instance.firstGamoObj.name)
                {
                    MemoryGame.instance.drugiKlik = numberField.ToString();

                    if (MemoryGame.instance.CategoriesChoose == 0)
                    {
                        gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages[numberField];
                    }
                    else if (MemoryGame.instance.CategoriesChoose == 1)
                    {
                        gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages1[numberField];

                    }
                    else if (MemoryGame.instance.CategoriesChoose == 2)
                    {
                        gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages2[numberField];

                    }
                    else if (MemoryGame.instance.CategoriesChoose == 3)
                    {
                        gameObject.GetComponent<Image>().sprite = MemoryGame.instance._fieldsImages3[numberField];

                    }
                }

                else
                {
                    MemoryGame.instance.secondGamoObj = null;
                    MemoryGame.instance.drugiKlik = null;
                }


            }
            // Runs on every tap while no panel is shown, including taps that are ignored because
            // both picks are already set.
            MemoryGame.instance.ZaSlikeSndFun();
        }


    }
    public void OnMouseUp()
    {

        // Only the second pick's release checks the pair; a third card tapped before a mismatch
        // turns back does not check it again.
        if (MemoryGame.instance.firstGamoObj != null && MemoryGame.instance.secondGamoObj == gameObject && !MemoryGame.instance.GameOverPanel.activeInHierarchy)
        {
            if (MemoryGame.instance.prviKlik != MemoryGame.instance.drugiKlik)
            {
                MemoryGame.instance.WaithInum();



            }

            else
            {
                MemoryGame.instance.Completed();

                // Only the second card's collider is turned off here; the first card's collider
                // was turned off when it was pressed.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;



            }


        }


    }


}
