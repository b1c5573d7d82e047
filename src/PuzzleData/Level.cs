/*
 * Plain data for puzzle levels: a serializable Level struct with a width, tile descriptions and a
 * finish position and rotation, plus four enums holding fixed named values.
 */
using UnityEngine;

namespace PuzzleData {
    //tile slide permit
    public enum Strana {
        ispupcenje = 0, udubljenje, ravno
    }

    public enum Rotacija {
        r0 = 0, r90, r180, r270
    }
}

[System.Serializable]
public struct Level {
    public int width;
    public TileInfo[] tileInfos;
    public Vector3 finishPosition;
    public Quaternion finishRotation;
}

public enum Tool {
    Bucket, Spray, Marker, Brush, Texture, Ereaser
}

public enum Samples {
    None, Samples2, Samples4, Samples8, Samples16, Samples32, RotatedDisc
}
