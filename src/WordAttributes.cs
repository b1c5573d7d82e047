using System;
using UnityEngine;

/// <summary>
/// One word of the word-link game. wordSpriteNew is the sprite its target shows once the matching
/// word is dropped on it.
/// </summary>
[Serializable]
public class WordAttributes
{
    public Sprite wordSpriteNew;
}
