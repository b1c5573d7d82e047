// Helpers that the jigsaw's scenes (GalleryPage, GamePage) share: PodesiScenu and its neighbours
// find these objects by name and tap them by raycasts.
using System;
using UnityEngine;

public static class JigsawKit
{
    public static Sprite[] Sprites(string prefix, int first, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = Kit.Blank(prefix + (first + i));
        return sprites;
    }

    /// <summary>An object at a local position including z, with the given components.</summary>
    public static GameObject Put(string name, Transform parent, float x, float y, float z, params Type[] components)
    {
        GameObject go = Kit.Obj(name, parent, x, y, components);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A tappable object: a blank sprite with a 1x1 collider.</summary>
    public static GameObject Button(string name, Transform parent, float x, float y, float z)
    {
        GameObject go = Put(name, parent, x, y, z, typeof(SpriteRenderer), typeof(BoxCollider));
        go.GetComponent<SpriteRenderer>().sprite = Kit.Blank(name);
        return go;
    }

    /// <summary>A drawn-only child: a blank sprite, shown or not.</summary>
    public static void Mark(string name, Transform parent, float x, float y, bool shown)
    {
        SpriteRenderer r = Put(name, parent, x, y, -0.1f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        r.sprite = Kit.Blank(name);
        r.enabled = shown;
    }

    /// <summary>A settings switch: its two halves and, for the sound switches, its icon.</summary>
    public static void Switch(string name, Transform parent, float x, float y, string icon)
    {
        Transform t = Button(name, parent, x, y, 0f).transform;
        Mark("SettingDugmeLevo", t, -0.25f, 0f, true);
        Mark("SettingDugmeDesno", t, 0.25f, 0f, true);
        if (icon != null) Mark(icon, t, 0f, 0.3f, true);
    }

    /// <summary>The three parts of a green button, tinted while pressed.</summary>
    public static void Green(Transform button)
    {
        Mark("greenLevo", button, -0.3f, 0f, true);
        Mark("greenCentar", button, 0f, 0f, true);
        Mark("greenDesno", button, 0.3f, 0f, true);
    }
}
