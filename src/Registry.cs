/*
 * Stores named values shared across the whole program in three static dictionaries, one each for
 * ints, floats and strings, plus static player and camera fields that any code can read or write.
 * Setters overwrite earlier values, and getters return 0, 0f or an empty string for unset names,
 * so an unset name looks the same as a stored default.
 */
using System.Collections.Generic;
using UnityEngine;

public class Registry
{
    static Dictionary<string, int> integers = new Dictionary<string, int>();
    static Dictionary<string, float> floats = new Dictionary<string, float>();
    static Dictionary<string, string> strings = new Dictionary<string, string>();
    public static Vector3 playerColliderCenter;
    public static Vector3 playerPosition;
    public static Quaternion cameraRotation;

    public static void setInt(string name, int value)
    {
        // Removing an existing entry first keeps Add from throwing on a repeated name; for
        // example, setInt("a", 1) then setInt("a", 5) leaves 5.
        if (integers.ContainsKey(name))
        {
            integers.Remove(name);
        }
        integers.Add(name, value);
    }

    public static int getInt(string name)
    {
        int result;
        // A null name throws here, because Dictionary rejects null keys.
        if (integers.TryGetValue(name, out result))
        {
            return result;
        }
        return 0;
    }

    public static void setFloat(string name, float value)
    {
        if (floats.ContainsKey(name))
        {
            floats.Remove(name);
        }
        floats.Add(name, value);
    }

    public static float getFloat(string name)
    {
        float result;
        if (floats.TryGetValue(name, out result))
        {
            return result;
        }
        return 0f;
    }

    public static void setString(string name, string value)
    {
        if (strings.ContainsKey(name))
        {
            strings.Remove(name);
        }
        strings.Add(name, value);
    }

    public static string getString(string name)
    {
        string result;
        if (strings.TryGetValue(name, out result))
        {
            return result;
        }
        return string.Empty;
    }
}
