using UnityEngine;

public class LoadCategory : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
       // Requires a ClickCategory whose Awake has already set instance, or this throws.
       ClickCategory.instance.clickCategory();

    }
}
