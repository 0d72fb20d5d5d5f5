// Stand-in for the JSONObject library that the game uses, written from the game's callers in src/.
// It has only the members those callers use. Values print as compact JSON that the string
// constructor reads back. Parsing goes through System.Text.Json. Everything uses the invariant culture.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

public class JSONObject
{
    public enum Type
    {
        NULL,
        STRING,
        NUMBER,
        OBJECT,
        ARRAY,
        BOOL
    }

    private Type type;
    private readonly List<string> keys = new List<string>();
    private readonly List<JSONObject> list = new List<JSONObject>();
    private string str;   // the value of a STRING
    private string num;   // the JSON text of a NUMBER
    private bool b;       // the value of a BOOL

    /// <summary>An empty object.</summary>
    public JSONObject()
    {
        type = Type.OBJECT;
    }

    /// <summary>An empty value of the given type, e.g. Type.ARRAY for an empty array.</summary>
    public JSONObject(Type t)
    {
        type = t;
    }

    /// <summary>
    /// Reads JSON text. Null, blank or malformed text gives a NULL value (the library does not
    /// throw), so GetField on it returns null.
    /// </summary>
    public JSONObject(string text)
    {
        type = Type.NULL;
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
            {
                Read(doc.RootElement);
            }
        }
        catch (JsonException)
        {
            type = Type.NULL;
            keys.Clear();
            list.Clear();
        }
    }

    /// <summary>Number of entries of an array or object; 0 for any other value.</summary>
    public int Count
    {
        get { return list.Count; }
    }

    /// <summary>The i-th entry of an array (or of an object, in insertion order).</summary>
    public JSONObject this[int index]
    {
        get { return list[index]; }
    }

    public void AddField(string name, string value)
    {
        AddField(name, value == null ? new JSONObject(Type.NULL) : new JSONObject(Type.STRING) { str = value });
    }

    public void AddField(string name, int value)
    {
        AddField(name, Number(value.ToString(CultureInfo.InvariantCulture)));
    }

    public void AddField(string name, float value)
    {
        AddField(name, Number(value.ToString("R", CultureInfo.InvariantCulture)));
    }

    public void AddField(string name, bool value)
    {
        AddField(name, new JSONObject(Type.BOOL) { b = value });
    }

    /// <summary>
    /// Appends a field after the existing ones. Like the library, a value that is not an object
    /// becomes one first (GameData calls this on an ARRAY); earlier entries get keys "0", "1", ...
    /// </summary>
    public void AddField(string name, JSONObject value)
    {
        if (type != Type.OBJECT)
        {
            for (int i = 0; i < list.Count; i++)
            {
                keys.Add(i.ToString(CultureInfo.InvariantCulture));
            }
            type = Type.OBJECT;
        }
        keys.Add(name);
        list.Add(value ?? new JSONObject(Type.NULL));
    }

    /// <summary>Replaces the value of the field in place (same position); adds it if missing.</summary>
    public void SetField(string name, bool value)
    {
        JSONObject obj = new JSONObject(Type.BOOL) { b = value };
        int index = keys.IndexOf(name);
        if (index < 0)
        {
            AddField(name, obj);
        }
        else
        {
            list[index] = obj;
        }
    }

    /// <summary>The value of the first field with this name, or null when there is none.</summary>
    public JSONObject GetField(string name)
    {
        int index = keys.IndexOf(name);
        return index < 0 ? null : list[index];
    }

    /// <summary>Appends an entry to an array.</summary>
    public void Add(JSONObject value)
    {
        list.Add(value ?? new JSONObject(Type.NULL));
    }

    public void Add(int value)
    {
        list.Add(Number(value.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Compact JSON: strings keep their quotes and escapes, whole numbers have no decimal point.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        Write(sb);
        return sb.ToString();
    }

    /// <summary>
    /// One form field per entry: the key of an object (the index of an array), with string values
    /// unquoted and other values as their JSON text.
    /// </summary>
    public static implicit operator WWWForm(JSONObject obj)
    {
        if (obj == null)
        {
            return null;
        }
        WWWForm form = new WWWForm();
        for (int i = 0; i < obj.list.Count; i++)
        {
            string key = obj.type == Type.OBJECT ? obj.keys[i] : i.ToString(CultureInfo.InvariantCulture);
            JSONObject value = obj.list[i];
            form.AddField(key, value.type == Type.STRING ? value.str : value.ToString());
        }
        return form;
    }

    private static JSONObject Number(string text)
    {
        return new JSONObject(Type.NUMBER) { num = text };
    }

    private void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    JSONObject child = new JSONObject();
                    child.Read(p.Value);
                    AddField(p.Name, child);
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (JsonElement item in e.EnumerateArray())
                {
                    JSONObject child = new JSONObject();
                    child.Read(item);
                    Add(child);
                }
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = e.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                num = e.TryGetInt64(out long l)
                    ? l.ToString(CultureInfo.InvariantCulture)
                    : e.GetDouble().ToString("R", CultureInfo.InvariantCulture);
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = e.GetBoolean();
                break;
            default:
                type = Type.NULL;
                break;
        }
    }

    private void Write(StringBuilder sb)
    {
        switch (type)
        {
            case Type.STRING:
                WriteString(sb, str);
                break;
            case Type.NUMBER:
                sb.Append(num);
                break;
            case Type.BOOL:
                sb.Append(b ? "true" : "false");
                break;
            case Type.OBJECT:
            case Type.ARRAY:
                sb.Append(type == Type.OBJECT ? '{' : '[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(',');
                    }
                    if (type == Type.OBJECT)
                    {
                        WriteString(sb, keys[i]);
                        sb.Append(':');
                    }
                    list[i].Write(sb);
                }
                sb.Append(type == Type.OBJECT ? '}' : ']');
                break;
            default:
                sb.Append("null");
                break;
        }
    }

    private static void WriteString(StringBuilder sb, string s)
    {
        // Escapes quotes, backslashes and control characters; other text stays as it is.
        sb.Append('"').Append(JsonEncodedText.Encode(s, JavaScriptEncoder.UnsafeRelaxedJsonEscaping).Value).Append('"');
    }
}
