// Stand-in for PlayerPrefsX, the small community script that Unity projects carry for PlayerPrefs
// of other types; no registry serves it. Only what the game calls, written from its callers: a
// bool is stored through PlayerPrefs as the int 1 or 0.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name) == 1;
    }

    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
}
