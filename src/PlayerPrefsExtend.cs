/*
 * Stores arrays and Vector3 values in PlayerPrefs by joining the elements into one string with a
 * separator and splitting that string when reading. Bool, int and float arrays use '|'; string
 * arrays use '\n' or a separator the caller chooses. Setters refuse an empty array, returning
 * false and writing nothing, because an empty string would split back into one empty element.
 * Getters return an empty array for a missing key, and the default overloads build an array of
 * defaultSize copies instead. Vector3 is stored as a three-element float array.
 */
using UnityEngine;
using System;
/// <summary>  
/// PlayerPrefs的拓展类，支持数组存储，Vector3存储。  
/// </summary>  
public static class PlayerPrefsExtend
{
    /// <summary>  
    /// 将vector存入PlayerPrefs中。  
    /// </summary>  
    /// <param name="key">
    /// A <see cref="System.String"/>
    /// </param>
    /// <param name="vector">
    /// A <see cref="Vector3"/>
    /// </param>
    /// <returns>
    /// A <see cref="System.Boolean"/>
    /// </returns>
    public static bool SetVector3(string key, Vector3 vector)
    {
        // Stored as "x|y|z" through the float-array format.
        return PlayerPrefsExtend.SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }
    /// <summary>  
    /// 得到一个存储在PlayerPrefs中的Vector，如果不存在则返回   
    /// Vector3.zero  
    /// </summary>  
    /// <param name="key">
    /// A <see cref="System.String"/>
    /// </param>
    /// <returns>
    /// A <see cref="Vector3"/>
    /// </returns>
    public static Vector3 GetVector3(string key)
    {
        // Returns zero for a missing key or fewer than three entries; extra entries are ignored.
        float[] values = PlayerPrefsExtend.GetFloatArray(key);
        if (values.Length < 3)
        {
            return Vector3.zero;
        }
        return new Vector3(values[0], values[1], values[2]);
    }
    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        if (boolArray.Length == 0)
        {
            return false;
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Every element but the last gets a trailing '|', so n elements give n-1 separators;
        // {true,false} becomes "True|False".
        for (int i = 0; i < boolArray.Length - 1; ++i)
        {
            sb.Append(boolArray[i]).Append("|");
        }
        sb.Append(boolArray[boolArray.Length - 1]);
        // Any exception from SetString is turned into a false return.
        try
        {
            PlayerPrefs.SetString(key, sb.ToString());
        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
    }
    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] arrayElement = PlayerPrefs.GetString(key).Split('|');
            bool[] returnBoolArray = new bool[arrayElement.Length];
            for (int i = 0; i < arrayElement.Length; ++i)
            {
                // Convert.ToBoolean throws FormatException for any piece that is not "True" or
                // "False", case-insensitively.
                returnBoolArray[i] = Convert.ToBoolean(arrayElement[i]);
            }
            return returnBoolArray;
        }
        else
        {
            return new bool[] { };
        }
    }
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBoolArray(key);
        }
        else
        {
            // A negative defaultSize makes the array allocation throw OverflowException.
            bool[] returnBoolArray = new bool[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnBoolArray[i] = defaultValue;
            }
            return returnBoolArray;
        }
    }

    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            return false;
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < intArray.Length - 1; ++i)
        {
            sb.Append(intArray[i]).Append("|");
        }
        sb.Append(intArray[intArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, sb.ToString());
        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
    }
    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] arrayElement = PlayerPrefs.GetString(key).Split('|');
            int[] returnIntArray = new int[arrayElement.Length];
            for (int i = 0; i < arrayElement.Length; ++i)
            {
                // Throws if a piece is not an integer or does not fit in an int.
                returnIntArray[i] = Convert.ToInt32(arrayElement[i]);
            }
            return returnIntArray;
        }
        else
        {
            return new int[] { };
        }
    }
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // A stored array is returned at its own length whatever defaultSize is; stored "1|2"
            // with defaultSize 5 gives two elements.
            return GetIntArray(key);
        }
        else
        {
            int[] returnIntArray = new int[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnIntArray[i] = defaultValue;
            }
            return returnIntArray;
        }
    }

    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            return false;
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; ++i)
        {
            // Floats are written with the current culture, so a decimal comma culture stores 1.5
            // as "1,5"; Convert.ToSingle also parses with the current culture, and the round trip
            // holds only if the culture is the same.
            sb.Append(floatArray[i]).Append("|");
        }
        sb.Append(floatArray[floatArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, sb.ToString());
        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
    }
    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] arrayElement = PlayerPrefs.GetString(key).Split('|');
            float[] returnFloatArray = new float[arrayElement.Length];
            for (int i = 0; i < arrayElement.Length; ++i)
            {
                returnFloatArray[i] = Convert.ToSingle(arrayElement[i]);
            }
            return returnFloatArray;
        }
        else
        {
            return new float[] { };
        }
    }
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        else
        {
            float[] returnFloatArray = new float[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnFloatArray[i] = defaultValue;
            }
            return returnFloatArray;
        }
    }

    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
        {
            return false;
        }
        try
        {
            // Separators inside elements are not escaped: {"a|b"} saved with '|' reads back as
            // {"a","b"}.
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        if (!SetStringArray(key, '\n', stringArray))
        {
            return false;
        }
        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Reading with a separator other than the one used for writing returns the whole
            // string as one element.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        else
        {
            return new string[] { };
        }
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split('\n');
        }
        else
        {
            return new string[] { };
        }
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Behaves like GetStringArray(key, separator) when the key exists; defaults apply only
            // to a missing key.
            string[] arrayElement = PlayerPrefs.GetString(key).Split(separator);
            return arrayElement;
        }
        else
        {
            string[] returnStringArray = new string[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnStringArray[i] = defaultValue;
            }
            return returnStringArray;
        }
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Uses the same '\n' default as the SetStringArray overload without a separator.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
