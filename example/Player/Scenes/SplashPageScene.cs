// Scene: SplashPage. splashScreen writes the first-run settings and stays (its error sound is used
// later by the gallery); SelectCategory counts the categories, LoadCategory picks category 1 through
// ClickCategory, which goes on to GalleryPage.
using UnityEngine;

public static class SplashPageScene
{
    public static void Build()
    {
        GameObject main = Kit.Obj("GlavniGameObject");
        AudioSource error = main.AddComponent<AudioSource>();
        error.clip = Kit.Clip("Error", 0.5f);
        main.AddComponent<splashScreen>().ErrorZvuk = error;

        // SelectCategory first, so its Start has run when LoadCategory leaves the scene.
        SelectCategory select = Kit.Add<SelectCategory>("SelectCategory");
        select.rate_link = "https://play.google.com/store/apps/details?id=APP_ID";
        select.Credit = new[] { "Pictures: placeholder art" };
        select.brojPuzliUnos = new[] { 20 };
        Kit.Add<ClickCategory>("ClickCategory");
        Kit.Add<LoadCategory>("LoadCategory");
    }
}
