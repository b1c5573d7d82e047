// Scene: Memory.
public static class MemoryScene
{
    public static void Build()
    {
    }
}
