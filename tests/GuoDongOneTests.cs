/*
 * Plays the GuoDongOne scene through Game's text commands and checks its stored values, texts and
 * object states. Each test starts with Open, which clears the stored preferences and runs two
 * frames, so PlayerPrefs set afterwards act as saved progress for that run. Do runs the commands
 * and fails the test on any script error. Shown is true only for active objects of the loaded
 * scene, so a false result covers both hidden and absent objects.
 */
using UnityEngine;
using Xunit;
using static Game;

public class GuoDongOneTests
{
    [Fact]
    public void CharacterUnlocksForItsPriceOnly()
    {
        Open("GuoDongOne");
        PlayerPrefs.SetInt("totalCoins", 99);
        // With 99 coins, two taps must neither unlock nor spend anything; the unlock prompt stays
        // up instead.
        Do("tap questionMark(Clone)", "tap questionMark(Clone)");
        Assert.Equal(0, PlayerPrefs.GetInt("character"));
        Assert.True(Shown("unlockCharacter"));
        // One coin more is enough, and the coins text drops to "0", so the price is exactly 100
        // and it takes all the coins.
        PlayerPrefs.SetInt("totalCoins", 100);
        Do("tap questionMark(Clone)");
        Assert.Equal(1, PlayerPrefs.GetInt("character"));
        Assert.Equal("0", Text("coins"));
        // The new character is expected centred at x 0, with the question mark moved 1.5 to its
        // right.
        Assert.Equal(0, Find("jelly1(Clone)").transform.position.x);
        Assert.Equal(1.5f, Find("questionMark(Clone)").transform.position.x);
        Do("frames 1");
        Assert.True(Shown("tapToPlay"));
    }

    [Fact]
    public void StartPlaysTheCentredCharacter()
    {
        Open("GuoDongOne");
        Do("tap questionMark(Clone)", "tap tapToPlay");
        Assert.True(Shown("mainMenu"));
        // Playing with the question mark centred keeps the menu up; only a real character chosen
        // first starts the run.
        Do("tap jelly", "tap tapToPlay");
        Assert.False(Shown("mainMenu"));
        Assert.True(Shown("gameMenu"));
        Assert.False(Shown("questionMark(Clone)"));
        Assert.True(Get<JellyCube>("jelly").enabled);
        Assert.Equal("jelly", PlayerPrefs.GetString("chosenCharacter"));
    }

    [Fact]
    public void TapJumpsAndANewPodScoresOnceAndSpawnsTheNext()
    {
        Open("GuoDongOne");
        // "tap 400 100" is a screen tap in pixels; the frame before it lets the run begin.
        Do("tap tapToPlay", "frames 1", "tap 400 100");
        Assert.Equal(17, GameObject.FindGameObjectsWithTag("springs")[0].GetComponent<Rigidbody>().velocity.y);
        Assert.False(Get<JellyCube>("jelly").jumpActive);
        // The jelly is put on top of pod1 before the collision so that it counts as a landing.
        Do("move jelly 0 2.9 5.7", "collide jelly pod1");
        Assert.Equal("1", Text("score"));
        // The pod is retagged once it has scored, so the second collision below must leave the
        // score at 1.
        Assert.Equal("oldPodColl", Find("pod1").tag);
        Assert.True(Get<JellyCube>("jelly").jumpActive);
        Assert.Equal(0, GameObject.FindGameObjectsWithTag("springs")[0].GetComponent<Rigidbody>().velocity.y);
        Do("collide jelly pod1", "frames 45");
        Assert.Equal("1", Text("score"));
        // After 45 frames the newest pod is expected at height 5, compared to three decimal
        // places.
        Assert.Equal(5, Get<spawnObjects>("Main Camera").lastPod.transform.position.y, 3);
    }

    [Fact]
    public void CoinAddsTheCoinsCount()
    {
        Open("GuoDongOne");
        Do("tap tapToPlay");
        // Coins do not always appear on a spawn call, so the loop keeps calling until one is shown
        // or 500 tries are used.
        for (int i = 0; i < 500 && !Shown("coin(Clone)"); i++) { Get<spawnObjects>("Main Camera").spawCoin(); }
        Do("trigger jelly coin(Clone)");
        Assert.Equal(gameManager.coinsCount, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("10", Text("coins"));
        Assert.False(Shown("coin(Clone)"));
    }

    [Fact]
    public void WaterEndsTheRunAndRetryReloads()
    {
        Open("GuoDongOne");
        PlayerPrefs.SetInt("highScore", 0);
        Do("tap tapToPlay", "frames 1");
        // Only a lower bound is checked for the water's rising speed.
        Assert.True(Get<Rigidbody>("water").velocity.y > 1.25f);
        Do("tap 400 100", "collide jelly pod1", "collide water jelly");
        Assert.True(Shown("gameOverMenu"));
        Assert.False(Shown("gameMenu"));
        Assert.False(Shown("jelly"));
        Assert.Equal("1", Text("gameOverScore"));
        Assert.Equal("1", Text("bestScore"));
        Assert.Contains("show_Inter_Ad()", Calls);
        // The counter is set between runs; the retry is expected to raise it by one, from 3 to 4.
        PlayerPrefs.SetInt("showAd", 3);
        Do("click retryBtn", "frames 1");
        Assert.Equal(4, PlayerPrefs.GetInt("showAd"));
        Assert.True(Shown("mainMenu"));
        Assert.True(Shown("jelly"));
        Do("click retryBtn");
        // It is set after the click but before the frame, while the reload is still pending, so
        // the reloaded scene sees the limit and is expected to reset the counter to 0.
        PlayerPrefs.SetInt("showAd", gameManager.showAdAfterDeathTimes);
        Do("frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("showAd"));
    }

    [Fact]
    public void VideoGivesThirtyCoinsAtOnceAndItsButtonsFollowTheSwitch()
    {
        Open("GuoDongOne");
        Assert.False(Shown("menuVideoBtn"));
        // The switch reaches the game only as an environment variable read when the SDK is called,
        // so a second Open is needed to set it.
        Open("GuoDongOne", "get_Show_Video_Button=1");
        Do("frames 1");
        // The button sits under the inactive game-over menu, where GameObject.Find cannot see it,
        // so it is reached through the transform path and activeSelf.
        Assert.True(Find("Canvas").transform.Find("gameOverMenu/gameOverVideoBtn").gameObject.activeSelf);
        // The video's answer comes back one frame later, which is why a frame runs before the
        // coins are checked.
        Do("click menuVideoBtn", "frames 1");
        Assert.Equal("30", Text("coins"));
        Assert.Equal(30, PlayerPrefs.GetInt("totalCoins"));
    }

    [Fact]
    public void SoundAndMusicSwitches()
    {
        Open("GuoDongOne");
        // The sound switch mutes the water but not the camera's source; the music switch mutes the
        // camera.
        Do("click soundBtn", "frames 1");
        Assert.True(Get<AudioSource>("water").mute);
        Assert.Equal("soundOff", Get<UnityEngine.UI.Image>("soundBtn").sprite.name);
        Assert.False(Get<AudioSource>("Main Camera").mute);
        Do("click musicBtn", "frames 1");
        Assert.True(Get<AudioSource>("Main Camera").mute);
        Do("click soundBtn", "frames 1");
        Assert.False(Get<AudioSource>("water").mute);
    }
}
