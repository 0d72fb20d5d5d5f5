/*
 * Holds app-wide state that survives scene loads, such as game mode, current bet and previous
 * screen. It also offers small helpers for showing or hiding by scale, trimming JSON strings,
 * formatting coins and parsing HTML colours.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GC : MonoBehaviour {

	public static GC Inst;

	internal GameMode gameMode;

	internal IActionResponse CellActionHandler;

	internal string CurrentBet;

    internal string Prev_Screen = string.Empty;

	internal string shareUrl = "http://share.example/pool";

	void Awake()
	{
        Inst = this;
        DontDestroyOnLoad(gameObject);

    }

	void Start ()
    {
		
	}
    // Update is called once per frame
    void Update ()
    {
		
	}

    internal void ScaleObj(RectTransform Obj_rect, Vector3 Scale)
    {
        Obj_rect.localScale = Scale;
    }
    internal string GetTrimmed(JSONObject obj)
    {
        // Strips the double quotes that a JSON string value keeps in its ToString form.
        return obj.ToString().Trim(new char[] { '"' });
    }

    internal string FormateCoins(long coins)
    {
        // Groups thousands, so 1234567 becomes "1,234,567" under a comma-grouping culture.
        return string.Format("{0:#,##0}", coins);
    }
    internal Color HascodeToColor(string has)
    {
        Color newCol = new Color();
        ColorUtility.TryParseHtmlString(has, out newCol);
        return newCol;
    }

}
