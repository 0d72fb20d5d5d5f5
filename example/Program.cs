// The host: does the engine's part for the game's scripts. It registers a builder for each scene,
// loads Splash, runs frames in game time (60 a second) and takes the player's input as typed
// commands, one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        // Options take their value from the next word, and ++i skips that word: "--platform
        // Android", "--seed 7"; "--offline" takes none.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
            else if (args[i] == "--offline") Application.internetReachability = NetworkReachability.NotReachable;
            else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
        }
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        // The load only runs at the end of a frame, so this first frame builds Splash before any
        // command is read.
        EngineLoop.Frame();
        string line;
        // Reading stops at the end of input or once Application.Quit has set QuitRequested.
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // A failing command, such as one with a missing word or a bad number, prints its error
            // and the host reads the next line.
            try { if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) break; }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        return 0;
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same on every machine.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command; false ends the host.</summary>
    internal static bool Command(string[] w)
    {
        switch (w[0])
        {
            case "click": Click(w[1], w[2], w.Length > 3 ? w[3] : null); EngineLoop.Frame(); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); EngineLoop.Frame(); break;
            case "mouse":
                // A drag glides there 30 pixels a frame and rests there a frame, as a real pointer
                // passes the points between.
                Vector3 to = new Vector3(F(w[2]), F(w[3]), 0), from = Input.mousePosition;
                // From (0,0) to (90,0) a drag takes ceil(90/30)+1 = 4 steps at t = 1/3, 2/3, 1, 1,
                // so the pointer sits at 30, 60, 90 and rests at 90. Any other mouse command takes
                // one step straight to the point.
                int steps = w[1] == "drag" ? (int)Math.Ceiling((to - from).magnitude / 30) + 1 : 1;
                for (int i = 1; i <= steps; i++)
                {
                    Input.mousePosition = Vector3.Lerp(from, to, Math.Min(1f, (float)i / Math.Max(1, steps - 1)));
                    // Only "up" releases the button; Input raises its down and up flags only when
                    // the held state changes.
                    Input.SetMouseButton(0, w[1] != "up");
                    EngineLoop.Frame();
                }
                break;
            case "drag": Scenes.Drag(new Vector2(F(w[1]), F(w[2]))); EngineLoop.Frame(); break;
            // A slider moves without running a frame, unlike the commands around it.
            case "slider": Scenes.Slide(F(w[1])); break;
            case "type":
                // The first active InputField in Scenes.Active order gets all the words after
                // "type", joined by single spaces.
                var field = Scenes.Active().Select(g => g.GetComponent<InputField>()).FirstOrDefault(f => f != null);
                if (field == null) Console.WriteLine("no active input field");
                else field.text = string.Join(" ", w.Skip(1));
                EngineLoop.Frame();
                break;
            case "pause": EngineLoop.Pause(w[1] == "on"); EngineLoop.Frame(); break;
            case "wait": EngineLoop.Run(F(w[1])); break;
            case "show": Show(); break;
            case "prefs": foreach (var kv in PlayerPrefs.All.OrderBy(k => k.Key)) Console.WriteLine(kv.Key + " = " + kv.Value); break;
            case "quit": return false;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
        return true;
    }

    /// <summary>What a button's OnClick does: the public method on the active object of that name
    /// (NAME#N for the Nth), with a string or int argument.</summary>
    internal static void Click(string target, string method, string arg)
    {
        // "Cell#3" picks the third active object named Cell; a '#' at position 0 is not split off,
        // so the name is taken whole.
        string name = target;
        int nth = 1;
        int hash = target.LastIndexOf('#');
        if (hash > 0) { name = target.Substring(0, hash); nth = int.Parse(target.Substring(hash + 1)); }
        var go = Scenes.Active().Where(g => g.name == name).Skip(nth - 1).FirstOrDefault();
        if (go == null) { Console.WriteLine("no active object " + target); return; }
        // A button that is not interactable refuses the click, as a locked button does for a
        // player.
        if (go.GetComponent<Button>() is Button button && !button.interactable) { Console.WriteLine("locked " + target); return; }
        foreach (var mb in go.GetComponents<MonoBehaviour>())
        {
            // The first script on the object with a public method of that name handles the click,
            // and the search stops there.
            var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method);
            if (m == null) continue;
            var ps = m.GetParameters();
            // An int parameter gets the argument parsed; any other parameter gets it as a string,
            // or null when no argument was typed.
            object[] a = ps.Length == 0 ? null : new object[] { ps[0].ParameterType == typeof(int) ? int.Parse(arg) : (object)arg };
            try { m.Invoke(mb, a); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Console.WriteLine("no method " + method + " on " + target);
    }

    /// <summary>An art placeholder's name, or a photo made from a picture file with its size.</summary>
    static string Picture(Sprite sprite)
    {
        // A sprite with a texture prints its size; otherwise its name is printed, and a null
        // sprite gives an empty entry.
        return sprite?.texture != null ? "photo " + sprite.texture.width + "x" + sprite.texture.height : sprite?.name;
    }

    /// <summary>What a player would read: the active texts, alert boxes, buttons and open screens.</summary>
    internal static void Show()
    {
        Console.WriteLine("scene " + SceneManager.ActiveScene);
        // Objects whose world scale is zero, such as children of a screen scaled to zero, are
        // skipped.
        foreach (var go in Scenes.Active().Where(g => g.transform.lossyScale.x != 0))
        {
            var t = go.GetComponent<Text>();
            // Texts directly under a BusyAlertBox are left out, because the alert line below
            // prints its title and message.
            if (t != null && t.enabled && !string.IsNullOrEmpty(t.text) && go.transform.parent?.GetComponent<BusyAlertBox>() == null) Console.WriteLine("  text " + go.name + ": " + t.text);
            var tmp = go.GetComponent<TextMeshPro>();
            if (tmp != null && tmp.enabled && !string.IsNullOrEmpty(tmp.text)) Console.WriteLine("  text " + go.name + ": " + tmp.text);
            if (go.GetComponent<IMGLoader>() != null) Console.WriteLine("  picture " + go.name + ": " + Picture(go.GetComponent<Image>().sprite));
            if (go.GetComponent<InputField>() is InputField input) Console.WriteLine("  input " + go.name + ": " + input.text);
            if (go.GetComponent<MeshRenderer>() is MeshRenderer mr && mr.material != null && go.transform.parent?.GetComponent<PlayerCustomization>() != null) Console.WriteLine("  preview " + go.name + ": " + mr.material.name);
            var alert = go.GetComponent<BusyAlertBox>();
            if (alert != null)
                Console.WriteLine("  alert " + alert.Title.text + ": " + alert.Msg.text + " [" + string.Join(" ", new[] { alert.OkBtn, alert.CloseBtn, alert.BuyNow }.Where(b => b.activeSelf).Select(b => b.name)) + "]");
            var b = go.GetComponent<Button>();
            if (b != null && !b.interactable) Console.WriteLine("  locked " + go.name);
        }
        foreach (var s in Scenes.Screens())
            Console.WriteLine("  screen " + s.name + " scale " + s.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture) + (s.activeSelf ? "" : " inactive"));
        Scenes.ShowMatch();
    }
}
