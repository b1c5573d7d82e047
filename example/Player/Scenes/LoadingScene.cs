// Scene: Loading. Loading's Awake loads the minigame that MenuManager.WhatGame names.
public static class LoadingScene
{
    public static void Build()
    {
        Kit.Obj("Loading", null, 0f, 0f, typeof(Loading));
    }
}
