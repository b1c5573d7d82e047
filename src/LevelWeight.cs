/*
 * Serializable holder for a single field count set in the Inspector.
 */
using System;
using UnityEngine;


[Serializable]
public class LevelWeight
{

    public int fieldsNum;
}
