// Small helpers that the scene builders share: objects, labels, buttons, blank art and silent clips.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
    /// <summary>An object at a world (or, under a parent, local) position, with the given components.</summary>
    public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component
    {
        return Obj(name, parent, x, y).AddComponent<T>();
    }

    public static Text Label(string name, Transform parent, string text = "", float x = 0f, float y = 0f)
    {
        Text t = Add<Text>(name, parent, x, y);
        t.text = text;
        return t;
    }

    /// <summary>A UI button whose onClick is wired to the given script method, as the inspector does.</summary>
    public static GameObject Button(string name, Transform parent, Action onClick, float x = 0f, float y = 0f)
    {
        GameObject go = Obj(name, parent, x, y, typeof(Image));
        Button b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return go;
    }

    /// <summary>An inactive object: a panel that a script shows later, or a prefab template.</summary>
    public static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>Placeholder art: a blank sprite with a name, 1 world unit at 100 pixels per unit.</summary>
    public static Sprite Blank(string name, int pixels = 100)
    {
        Sprite s = Sprite.Create(new Texture2D(pixels, pixels), new Rect(0, 0, pixels, pixels), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    public static AudioClip Clip(string name, float seconds = 0.5f)
    {
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    public static AudioSource Source(string name, Transform parent = null)
    {
        return Add<AudioSource>(name, parent);
    }

    /// <summary>"Main Camera", tagged MainCamera, orthographic, looking along +z from z = -10.</summary>
    public static Camera MainCamera(float size = 5f)
    {
        GameObject go = Obj("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0f, 0f, -10f);
        Camera cam = go.AddComponent<Camera>();
        cam.orthographicSize = size;
        return cam;
    }
}
