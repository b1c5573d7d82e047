// Scene: WordLink.
public static class WordLinkScene
{
    public static void Build()
    {
    }
}
