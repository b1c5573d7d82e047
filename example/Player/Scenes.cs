// The scene registry, in Unity's build order: each scene's objects are built in code (Scenes/*.cs).
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, "Menu", MenuScene.Build);
        // The colouring game: no script of it is in this code, so its scene is empty.
        Engine.RegisterScene(1, "Bojanke", () => { });
        Engine.RegisterScene(2, "MagicCube", MagicCubeScene.Build);
        Engine.RegisterScene(3, "WordLink", WordLinkScene.Build);
        Engine.RegisterScene(4, "Math", MathScene.Build);
        Engine.RegisterScene(5, "Memory", MemoryScene.Build);
        Engine.RegisterScene(6, "SplashPage", SplashPageScene.Build);
        Engine.RegisterScene(7, "GalleryPage", GalleryPageScene.Build);
        Engine.RegisterScene(8, "GamePage", GamePageScene.Build);
        Engine.RegisterScene(9, "Loading", LoadingScene.Build);
        Engine.RegisterScene(10, "SlidePuzzle", SlidePuzzleScene.Build);
    }
}
