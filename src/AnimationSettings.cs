using UnityEngine;

/// <summary>
/// Shared state of the settings panel's animation. PodesiScenu sets the direction flags and
/// calls Reset when it starts the panel moving; SettingsAnim reads pocniAnimacijuNaGore right
/// after Reset to decide whether the panel opens or closes, so Reset leaves the flags alone.
/// </summary>
public static class AnimationSettings
{
    public static bool pocniAnimacijuNaDole;
    public static bool pocniAnimacijuNaGore;
    public static bool pocniAnimacijuNaDoleObrnuto;

    /// <summary>
    /// Time at which the current panel animation started.
    /// </summary>
    public static float pocetakAnimacije;

    /// <summary>
    /// Starts the animation timing over from now.
    /// </summary>
    public static void Reset()
    {
        pocetakAnimacije = Time.time;
    }
}
