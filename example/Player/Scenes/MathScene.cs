// Scene: Math.
public static class MathScene
{
    public static void Build()
    {
    }
}
