/*
 * Level data edited in the Inspector. TableInfo holds camera size, background scale, and offsets
 * and clamps for odd and even tiles; LevelsDataHolder keeps one level array per difficulty.
 */
using UnityEngine;

[System.Serializable]
public class TableInfo
{
	public int tableWidth;
	public float camSize;
	public float bgScale;
	public float oddOffset;
	public float evenOffset;
	public float oddMinClamp;
	public float oddMaxClamp;
	public float evenMinClamp;
	public float evenMaxClamp;
}

public class LevelsDataHolder : MonoBehaviour
{
	public Level[] easyLevels;
	public Level[] mediumLevels;
	public Level[] hardLevels;
}

[System.Serializable]
public class TileInfo
{
	public bool isOdd;
	public bool isMainTile;
	public Vector3 position;
	public Quaternion rotation;
}
