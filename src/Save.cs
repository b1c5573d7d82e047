/*
 * Serializable data holder for puzzle piece state. It keeps float lists of X, Y and Z values for
 * pieces and their parents, each beside a string list of names, plus parent strings and a child
 * count. It has no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class Save
{
    public int child_count;

    /// <summary>
    /// Every list starts empty instead of null, so a new Save can be filled with Add straight away.
    /// </summary>
    public List<float> PuzzlePieceParentX = new List<float>();
    public List<float> PuzzlePieceParentY = new List<float>();
    public List<float> PuzzlePieceParentZ = new List<float>();

    public List<string> PuzzlePieceParentXname = new List<string>();
    public List<string> PuzzlePieceParentYname = new List<string>();
    public List<string> PuzzlePieceParentZname = new List<string>();

    public List<string> PuzzlePieceParent = new List<string>();
    public List<string> PuzzlePieceParentname = new List<string>();
    public List<float> PuzzlePieceX = new List<float>();
    public List<float> PuzzlePieceY = new List<float>();
    public List<float> PuzzlePieceZ = new List<float>();

    public List<string> PuzzlePieceXname = new List<string>();
    public List<string> PuzzlePieceYname = new List<string>();
    public List<string> PuzzlePieceZname = new List<string>();
}
