using UnityEngine;

/// <summary>
/// The player's total coins on the menu scene. MenuManager.TextWrite shows value in Start, so it
/// is read in Awake. A missing "Coins" key counts as the 100 starting balance, as in every other
/// reader of that key.
/// </summary>
public class Coins : MonoBehaviour
{
    public static Coins instance;
    public int value;

    public void Awake()
    {
        instance = this;
        value = PlayerPrefs.GetInt("Coins", 100);
    }
}
