// Scene: SlidePuzzle.
public static class SlidePuzzleScene
{
    public static void Build()
    {
    }
}
