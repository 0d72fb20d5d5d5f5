// The scenes that the scripts load by name, built in code as the engine's scene files would hold
// them: one builder a scene (MenuScenes.cs, PoolScene.cs).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static partial class Scenes
{
    internal static void Register()
    {
        SceneManager.Register("Splash", Splash);
        SceneManager.Register("Menu", Menu);
        SceneManager.Register("Pool", Pool);
    }

    internal static IEnumerable<GameObject> Active()
    {
        return EngineLoop.AllObjects().Where(g => g.activeInHierarchy);
    }
}
