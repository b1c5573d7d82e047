// Scene: GamePage.
public static class GamePageScene
{
    public static void Build()
    {
    }
}
