// The Splash and Menu scenes.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
    static void Splash() { }
    static void Menu() { }

    /// <summary>The screens under the menu's canvas.</summary>
    internal static IEnumerable<GameObject> Screens() { yield break; }
}
