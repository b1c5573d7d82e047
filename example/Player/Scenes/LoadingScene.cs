// Scene: Loading.
public static class LoadingScene
{
    public static void Build()
    {
    }
}
