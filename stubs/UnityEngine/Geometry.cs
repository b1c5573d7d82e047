// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>A 2D rectangle from (x, y) with a width and height.</summary>
    public struct Rect : IEquatable<Rect>
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Equals(Rect o) => x.Equals(o.x) && y.Equals(o.y) && width.Equals(o.width) && height.Equals(o.height);
        public override bool Equals(object other) => other is Rect r && Equals(r);
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture,
            "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
    }

    /// <summary>An axis-aligned box, kept as a centre and half-size (extents).</summary>
    public struct Bounds : IEquatable<Bounds>
    {
        Vector3 m_center, m_extents;

        public Bounds(Vector3 center, Vector3 size) { m_center = center; m_extents = size * 0.5f; }

        public Vector3 center { get => m_center; }
        public Vector3 extents { get => m_extents; }
        public Vector3 size { get => m_extents * 2f; }
        public Vector3 min { get => m_center - m_extents; }
        public Vector3 max { get => m_center + m_extents; }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            m_extents = (max - min) * 0.5f;
            m_center = min + m_extents;
        }

        /// <summary>True when the boxes overlap or touch.</summary>
        public bool Intersects(Bounds o)
        {
            Vector3 lo = min, hi = max, olo = o.min, ohi = o.max;
            return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
        }

        /// <summary>Grows the box to include the point.</summary>
        public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }

        public bool Equals(Bounds o) => m_center.Equals(o.m_center) && m_extents.Equals(o.m_extents);
        public override bool Equals(object other) => other is Bounds b && Equals(b);
        public override int GetHashCode() => HashCode.Combine(m_center, m_extents);
        public override string ToString() => "Center: " + m_center + ", Extents: " + m_extents;
    }

    /// <summary>A half-line from origin along a unit direction.</summary>
    public struct Ray
    {
        Vector3 m_origin, m_direction;

        public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }

        public Vector3 origin { get => m_origin; }
        public Vector3 direction { get => m_direction; }

        public override string ToString() => "Origin: " + m_origin + ", Dir: " + m_direction;
    }
}
