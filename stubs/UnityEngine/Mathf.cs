// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static readonly float Epsilon = float.Epsilon;

        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0f ? 1f : -1f; // 1 for zero, like Unity

        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        // Halves go to the even number, like Unity (and .NET's default).
        public static float Round(float f) => (float)Math.Round(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        /// <summary>Restarts the sequence from seed, so runs can be repeated.</summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }

        /// <summary>An int from min up to but not including max; min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min < max) return min + (int)(rng.NextInt64((long)max - min));
            if (min == max) return min;
            return min - (int)(rng.NextInt64((long)min - max)); // reversed: (max, min]
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            const int steps = 1 << 24;
            float t = rng.Next(steps + 1) / (float)steps;
            return min + (max - min) * t;
        }
    }
}
