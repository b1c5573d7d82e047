// Scene: SplashPage.
public static class SplashPageScene
{
    public static void Build()
    {
    }
}
