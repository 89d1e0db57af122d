/*
 * Checks that GlobalValue keeps its settings in PlayerPrefs and falls back to defaults. It also
 * checks that PlayerPrefsExtend saves arrays and Vector3 values as strings joined by "|", and
 * returns defaults for missing keys.
 */
using System;
using UnityEngine;
using Xunit;
using static Game;

public class StorageTests
{
    [Fact]
    public void GlobalValueStoresAndDefaults()
    {
        Open("Main");
        // Wiping all prefs first makes each read below hit its default; reading UITypeAppear also
        // writes its key.
        PlayerPrefs.DeleteAll();
        Assert.Equal(1, GlobalValue.UITypeAppear);
        Assert.True(PlayerPrefs.HasKey(GlobalValue.uiTypeAppear));
        Assert.Equal(0, GlobalValue.VideoAppear);
        Assert.Equal(100, GlobalValue.GetNoTest_BL);
        Assert.Equal(0, GlobalValue.Coin);
        GlobalValue.Coin = 12;
        Assert.Equal("12", PlayerPrefs.GetString("SaveCoin"));
        // A stored 2 reads as false for AllSoundPlay.
        PlayerPrefs.SetInt("allSoundPlay", 2);
        Assert.False(GlobalValue.AllSoundPlay);
        GlobalValue.AllSoundPlay = true;
        Assert.True(GlobalValue.AllSoundPlay);
        GlobalValue.ReadLastChoujiangTime();
        Assert.True(PlayerPrefs.HasKey("LastChoujiangTime"));
        // A date that cannot be parsed is replaced on read by the text of the parsed time.
        PlayerPrefs.SetString("LastChoujiangTime", "no date");
        GlobalValue.ReadLastChoujiangTime();
        Assert.Equal(GlobalValue.LastChoujiangTime.ToString(), PlayerPrefs.GetString("LastChoujiangTime"));
    }

    [Fact]
    public void PlayerPrefsExtendArraysAndVector3()
    {
        Open("Main");
        Assert.True(PlayerPrefsExtend.SetIntArray("ints", 3, 0, 7));
        Assert.Equal("3|0|7", PlayerPrefs.GetString("ints"));
        // With the key present, the stored values win over the default 1 and size 5.
        Assert.Equal(new[] { 3, 0, 7 }, PlayerPrefsExtend.GetIntArray("ints", 1, 5));
        Assert.False(PlayerPrefsExtend.SetIntArray("empty"));
        Assert.False(PlayerPrefs.HasKey("empty"));
        Assert.Empty(PlayerPrefsExtend.GetIntArray("missing"));
        // A missing key gives an empty array, or size copies of the default when these are passed.
        Assert.Equal(new[] { 1, 1 }, PlayerPrefsExtend.GetIntArray("missing", 1, 2));
        PlayerPrefsExtend.SetBoolArray("bools", true, false);
        Assert.Equal("True|False", PlayerPrefs.GetString("bools"));
        Assert.Equal(new[] { true, false }, PlayerPrefsExtend.GetBoolArray("bools", true, 5));
        // Parsing "3" as a bool fails, so GetBoolArray throws instead of returning a default.
        Assert.Throws<FormatException>(() => PlayerPrefsExtend.GetBoolArray("ints"));
        // Empty elements survive the round trip between separators.
        Assert.True(PlayerPrefsExtend.SetStringArray("words", "a", "", "b"));
        Assert.Equal(new[] { "a", "", "b" }, PlayerPrefsExtend.GetStringArray("words"));
        Assert.Equal(new[] { "x" }, PlayerPrefsExtend.GetStringArray("none", "x", 1));
        PlayerPrefsExtend.SetVector3("place", new Vector3(1.5f, -2, 3));
        Vector3 place = PlayerPrefsExtend.GetVector3("place");
        Assert.Equal(new[] { 1.5f, -2, 3 }, new[] { place.x, place.y, place.z });
        // A missing Vector3 key reads as zero.
        Assert.Equal(Vector3.zero, PlayerPrefsExtend.GetVector3("nowhere"));
        Assert.Equal(new[] { 0.5f, 0.5f }, PlayerPrefsExtend.GetFloatArray("nowhere", 0.5f, 2));
    }
}
