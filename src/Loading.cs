/*
 * Starts loading the scene named by MenuManager.WhatGame as soon as this object awakes, sets
 * MenuManager.ukljuciMinigamePanel, then yields each frame until loading is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    AsyncOperation async;

    void Awake()
    {
        StartCoroutine("LoadAsynchronously");
    }

    IEnumerator LoadAsynchronously()
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(MenuManager.WhatGame);

        MenuManager.ukljuciMinigamePanel = true;
        while (!operation.isDone)
        {
            yield return null;
        }
    }
}
