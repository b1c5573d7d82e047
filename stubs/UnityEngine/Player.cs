// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal const float frameLength = 1f / 60f;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            // Every frame counts as exactly 1/60 s of unscaled time, however long it really took,
            // where Unity measures the real frame time.
            deltaTime = frameLength * timeScale;
            time += deltaTime;
            unscaledTime += frameLength;
        }
        internal static void Reset() { timeScale = 1f; fixedDeltaTime = 0.02f; deltaTime = time = unscaledTime = 0f; frameCount = 0; }
    }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, Landscape = LandscapeLeft }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static ScreenOrientation orientation = ScreenOrientation.Landscape;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>Where PlayerPrefs and saved files go: UNITY_DATA_PATH, else PlayerData under the working folder; the host may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (string.IsNullOrEmpty(dataPath)) dataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (string.IsNullOrEmpty(dataPath)) dataPath = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }
        public static bool isEditor { get { return false; } }
        public static string loadedLevelName { get { return Engine.SceneName(Engine.sceneIndex); } }
        public static int loadedLevel { get { return Engine.sceneIndex; } }

        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Only prints the URL and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
        public static void Quit() { Console.WriteLine("[Quit]"); Engine.quitRequested = true; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex, 0, null); }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(Engine.SceneIndex(sceneName), 0, null); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(sceneBuildIndex, 1, op);
            return op;
        }
    }
}
