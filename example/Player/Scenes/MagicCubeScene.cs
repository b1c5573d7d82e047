// Scene: MagicCube.
public static class MagicCubeScene
{
    public static void Build()
    {
    }
}
