// The Pool scene: the table, the balls and the match's screens.
using UnityEngine;

static partial class Scenes
{
    /// <summary>A drag on the aim surface.</summary>
    internal static void Drag(Vector2 delta) { }

    /// <summary>The power slider: press, drag to the value, release.</summary>
    internal static void Slide(float value) { }

    internal static void ShowMatch() { }
}
