/*
 * Serializable pairing of a Locked value with its lock image object.
 */
using System;
using UnityEngine;


[Serializable]
public class LockedLevels
{
    public int Locked;
    public GameObject LockedImage;
}
