// Small working replacement for PlayerPrefsX, the array prefs helper: stores Vector3[], Vector2[]
// and int[] in PlayerPrefs as text and reads them back. A missing key gives an empty array.
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each array is flattened to floats, saved as round-trip invariant text joined by '|', and read
/// back by splitting and regrouping the floats in twos or threes.
/// </summary>
public class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] values) { Set(key, values.Select(v => (float)v).ToArray()); }
    public static int[] GetIntArray(string key) { return Get(key).Select(f => (int)f).ToArray(); }

    public static void SetVector2Array(string key, Vector2[] values) { Set(key, values.SelectMany(v => new[] { v.x, v.y }).ToArray()); }
    public static Vector2[] GetVector2Array(string key)
    {
        float[] f = Get(key);
        return Enumerable.Range(0, f.Length / 2).Select(i => new Vector2(f[2 * i], f[2 * i + 1])).ToArray();
    }

    public static void SetVector3Array(string key, Vector3[] values) { Set(key, values.SelectMany(v => new[] { v.x, v.y, v.z }).ToArray()); }
    public static Vector3[] GetVector3Array(string key)
    {
        float[] f = Get(key);
        return Enumerable.Range(0, f.Length / 3).Select(i => new Vector3(f[3 * i], f[3 * i + 1], f[3 * i + 2])).ToArray();
    }

    static void Set(string key, float[] values)
    {
        PlayerPrefs.SetString(key, string.Join("|", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
    }

    static float[] Get(string key)
    {
        string text = PlayerPrefs.GetString(key);
        return text.Length == 0 ? new float[0] : text.Split('|').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }
}
