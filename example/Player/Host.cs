// The host's console commands: load, wait, click, drag, key, screen, show, prefs, ads, quit.
// Each drives the engine stand-in the way a player's hand would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;

    public static void Execute(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "load": Load(w[1]); break;
            case "wait": Wait(float.Parse(w[1], inv)); break;
            case "click": Click(w[1]); break;
            case "drag":
                if (w.Length > 3) Drag(w[1], new Vector3(float.Parse(w[2], inv), float.Parse(w[3], inv), 0f));
                else Drag(w[1], Find(w[2]).transform.position);
                break;
            case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
            case "show": Console.Write(Show(w.Length > 1 ? w[1] : null)); break;
            case "prefs": Console.Write(PlayerPrefs.Dump()); break;
            case "ads": // the ad stand-in for the rest of the session: finished, skipped or none (not ready)
                Advertisement.isReady = w[1] != "none";
                Advertisement.showResult = w[1] == "skipped" ? ShowResult.Skipped : ShowResult.Finished;
                break;
            case "quit": Engine.quitRequested = true; break;
            default: Console.WriteLine("! unknown command: " + w[0]); break;
        }
    }

    /// <summary>Loads a scene by build index or name; it is in place, with its Start run, when this returns.</summary>
    public static void Load(string scene)
    {
        if (int.TryParse(scene, out int index)) SceneManager.LoadScene(index);
        else SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null) throw new ArgumentException("no active object " + path);
        return go;
    }

    static Vector3 ScreenOf(Vector3 world)
    {
        Camera cam = Camera.main;
        return cam == null ? Vector3.zero : cam.WorldToScreenPoint(world);
    }

    /// <summary>Press and release on the object; a UI Button gets its onClick, a Toggle flips. An active UI
    /// object (Image or Button) drawn over its point, later in the hierarchy, takes the press instead.</summary>
    public static void Click(string path)
    {
        GameObject go = OnTop(Find(path));
        Vector3 at = ScreenOf(go.transform.position);
        Input.SetPointer(at, true);
        Engine.Frame();
        Input.SetPointer(at, false);
        Engine.Frame();
        if (go.activeInHierarchy)
        {
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null && toggle.enabled && toggle.interactable) toggle.isOn = !toggle.isOn;
        }
        Engine.Frame();
    }

    static GameObject OnTop(GameObject go)
    {
        GameObject top = go;
        bool after = false;
        foreach (Transform t in Roots().SelectMany(Hierarchy))
        {
            if (t == go.transform) after = true;
            else if (after && t.gameObject.activeInHierarchy && (t.GetComponent<Image>() != null || t.GetComponent<Button>() != null)
                && Vector2.Distance(t.position, go.transform.position) < 0.01f) top = t.gameObject;
        }
        return top;
    }

    static IEnumerable<Transform> Roots() { return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null); }

    static IEnumerable<Transform> Hierarchy(Transform t)
    {
        yield return t;
        foreach (Transform child in t)
            foreach (Transform below in Hierarchy(child)) yield return below;
    }

    /// <summary>Press on the object, move to a world point over a third of a second, release.</summary>
    public static void Drag(string path, Vector3 to)
    {
        Vector3 from = ScreenOf(Find(path).transform.position), end = ScreenOf(to);
        Input.SetPointer(from, true);
        Engine.Frame();
        const int steps = 20;
        for (int i = 1; i <= steps; i++)
        {
            Input.SetPointer(Vector3.Lerp(from, end, i / (float)steps), true);
            Engine.Frame();
        }
        Engine.Run(0.1f);
        Input.SetPointer(end, false);
        Engine.Frame();
        Engine.Run(0.25f);
    }

    public static void Key(KeyCode key)
    {
        Input.PressKey(key);
        Engine.Frame();
    }

    /// <summary>The active objects below path (all of the scene without one): name, texts, sprite, fill, enabled renderers and colliders.</summary>
    public static string Show(string path)
    {
        var text = new StringBuilder();
        if (path != null) Show(Find(path).transform, 0, text);
        else
            foreach (Transform root in Roots()) Show(root, 0, text);
        return text.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        if (!t.gameObject.activeInHierarchy) return;
        text.Append(' ', depth * 2).Append(t.name);
        foreach (Component c in t.GetComponents<Component>())
        {
            if (c is Text ui) text.Append(" text=\"").Append(ui.text).Append('"');
            else if (c is TextMesh mesh) text.Append(" text=\"").Append(mesh.text).Append('"');
            else if (c is Image image) text.Append(image.enabled ? "" : " image-off").Append(image.sprite != null ? " sprite=" + image.sprite.name : "").Append(image.fillAmount < 1f ? " fill=" + image.fillAmount.ToString("0.##", inv) : "");
            else if (c is SpriteRenderer sr && sr.enabled) text.Append(" sprite=").Append(sr.sprite != null ? sr.sprite.name : "none");
            else if (c is Renderer r && r.enabled) text.Append(" renderer");
            else if (c is Collider col && col.enabled || c is Collider2D col2 && col2.enabled) text.Append(" collider");
        }
        text.AppendLine();
        foreach (Transform child in t) Show(child, depth + 1, text);
    }
}
