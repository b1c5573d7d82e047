// Scene: GalleryPage.
public static class GalleryPageScene
{
    public static void Build()
    {
    }
}
