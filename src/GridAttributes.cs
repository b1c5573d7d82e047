/*
 * Per-level grid data, where answersString[i] pairs with the 1-based cell number correctFields[i].
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Xml.Serialization;

[Serializable()]
public class GridAttributes
{
	public int timerGamePlay;
	public string[] cellAttributes;
    public int[] correctFields;
    public string[] answersString;
}
