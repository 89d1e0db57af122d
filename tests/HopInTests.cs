/*
 * Plays the HopIn scene by taps, keys, triggers and clicks, and checks the score, the stored
 * acorns and characters, the end panel and the restart. Several tests set a stored character and
 * then call EngineHost.Load rather than Open, because Open would clear that preference again. SDK
 * switches are passed to Open as environment variables, while the video's default answer lets a
 * reward through without setup.
 */
using HopIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class HopInTests
{
    /// <summary>
    /// Looked up on every use, so after a reload it refers to the new scene's player.
    /// </summary>
    static Rigidbody2D Body { get { return Get<Rigidbody2D>("Player"); } }

    [Fact]
    public void TapAndKeysHop()
    {
        Open("HopIn");
        Do("tap 400 300");
        Assert.False(Body.isKinematic);
        Assert.Equal(5, Body.velocity.y);
        Assert.False(Shown("TapToJump"));
        Assert.True(Get<Animator>("Player").GetBool("Hop"));
        // The velocity is cleared so that the key's hop shows up as 5 again rather than as a
        // leftover.
        Body.velocity = Vector2.zero;
        Do("key D");
        Assert.Equal(5, Body.velocity.y);
    }

    [Fact]
    public void CircleScoresTwoFromAboveAndThreeFromBelowOnce()
    {
        Open("HopIn");
        // Entering from above scores 2, and the Under trigger that follows adds nothing, so the
        // total is 2.
        Do("trigger Player AboveCircle", "trigger Player UnderCircle");
        Assert.Equal("2", Text("Score"));
        Assert.False(Find("LoopItem1").transform.Find("Circle/AboveCircle").gameObject.activeSelf);
        // The circle's lower part is expected to take the general colour once it has been passed.
        Assert.Equal((Color)QGameManager.instance.generalColor, Find("LoopItem1").transform.Find("Circle/СirclePartDown").GetComponent<SpriteRenderer>().color);
        // This time from below: Under first adds 3 and Above after it adds nothing, giving 2 + 3 =
        // 5.
        Do("trigger Player UnderCircle", "trigger Player AboveCircle");
        Assert.Equal("5", Text("Score"));
        Do("frames 30");
        // The best score is only stored after the frames run, not at the moment of scoring.
        Assert.Equal(5, PlayerPrefs.GetInt("BestScore"));
        Assert.True(Shown("ImgBestScore"));
    }

    [Fact]
    public void AcornAddsToScoreAndStoredAcorns()
    {
        Open("HopIn");
        // One acorn counts both toward the score and toward the stored acorns, and the acorn is
        // hidden afterwards.
        Do("trigger Player Acorn");
        Assert.Equal("1", Text("Score"));
        Assert.Equal("1", Text("AcornQty"));
        Assert.Equal(1, PlayerPrefs.GetInt("acorns"));
        Assert.False(Find("LoopItem1").transform.Find("Acorn").gameObject.activeSelf);
    }

    [Fact]
    public void GameOverShowsTheEndPanelAndUnlocksAtHundredAcorns()
    {
        Open("HopIn");
        // Starting from 99, the single acorn makes 100, which is the count that earns the
        // character.
        PlayerPrefs.SetInt("acorns", 99);
        Do("trigger Player Acorn", "frames 30", "collide Player Line");
        Assert.True(Shown("PanelEnd"));
        Assert.False(Shown("PanelGamePLay"));
        // The label text is checked exactly as the scene writes it.
        Assert.Equal("最高分: 1", Text("BestScoreEnd"));
        Assert.Equal("100/100", Text("AcornQtyEnd"));
        Assert.True(PlayerPrefsX.GetBool("IsEarnedChar2MovedEye"));
        // Earning the character uses up the 100 acorns, so the stored count returns to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("acorns"));
        Assert.False(Get<QMoveCamera>("Main Camera").enabled);
        Do("click BtnVideoAdd");
        // The video reward after this run is expected to show "+0".
        Assert.Equal("+0", Text("AddedAcorns"));
        Body.isKinematic = false;
        Do("key Space");
        Assert.False(Body.isKinematic);
    }

    [Fact]
    public void EarnedCharacterIsShownPickedAndStored()
    {
        Open("HopIn");
        PlayerPrefsX.SetBool("IsEarnedChar3Blue", true);
        // The stored flag set above is all that unlocks Char3; its lock must be hidden when the
        // panel opens.
        Do("click BtnCharacterChoose");
        Assert.True(Shown("PanelCharacters"));
        Assert.False(Find("Char3").transform.Find("Lock").gameObject.activeSelf);
        Do("click Char2");
        // A click on a character that is still locked stores nothing, so the default empty string
        // comes back.
        Assert.Equal("", PlayerPrefs.GetString("SelectedCharacter"));
        Do("click Char3");
        Assert.Equal("Char3Blue", PlayerPrefs.GetString("SelectedCharacter"));
        Assert.Equal("Char3Blue", Get<SpriteRenderer>("Player").sprite.name);
        Assert.True(Shown("PanelEnd"));
        // Open clears the preferences, so the choice is stored again before the scene is loaded by
        // hand.
        Open("HopIn");
        PlayerPrefs.SetString("SelectedCharacter", "Char3Blue");
        EngineHost.Load("HopIn");
        Do("frames 1");
        Assert.Equal("Char3Blue", Get<SpriteRenderer>("Player").sprite.name);
    }

    [Fact]
    public void RestartPutsPlayerCameraAndLoopItemsBack()
    {
        Open("HopIn");
        Do("key Space", "move Player 5 0 0", "frames 1");
        // Moving the player to x 5 puts the camera at x 8, three units ahead, after one frame.
        Assert.Equal(8, Find("Main Camera").transform.position.x);
        Do("trigger Player LoopColliderItems");
        // Passing the loop collider sends the first loop item forward to x 10.
        Assert.Equal(10, Find("LoopItem1").transform.position.x);
        Do("trigger Player AboveCircle", "trigger Player UnderCircle", "trigger Player Acorn", "trigger Player CameraEdge", "trigger Player LoopColliderItems");
        Assert.Equal(4, Find("LoopItem2").transform.position.x);
        // After the restart, the player, camera, loop items, their circle triggers and acorns, the
        // score and the hint are all expected back in their starting states.
        Do("click BtnPlay", "frames 1");
        Assert.Equal(5, Find("Player").transform.position.x);
        Assert.True(Body.isKinematic);
        Assert.True(Get<QMoveCamera>("Main Camera").enabled);
        Assert.Equal(7, Find("LoopItem1").transform.position.x);
        Assert.Equal(10, Find("LoopItem2").transform.position.x);
        Assert.True(Find("LoopItem2").transform.Find("Circle/AboveCircle").gameObject.activeSelf);
        Assert.True(Find("LoopItem2").transform.Find("Acorn").gameObject.activeSelf);
        Assert.Equal("0", Text("Score"));
        Assert.True(Shown("TapToJump"));
        Do("key Space");
        Assert.False(Body.isKinematic);
    }

    [Fact]
    public void MovedEyeCentresInCirclesHidesAtGameOverAndComesBack()
    {
        Open("HopIn");
        // The moved-eye character has an Eye object that the default character does not have.
        PlayerPrefs.SetString("SelectedCharacter", "Char2MovedEye");
        EngineHost.Load("HopIn");
        Do("frames 1");
        Vector3 start = Find("Eye").transform.localPosition;
        Do("trigger Player AboveCircle", "trigger Player UnderCircle");
        // Passing through a circle pulls the eye to the centre of the character.
        Assert.Equal(Vector3.zero, Find("Eye").transform.localPosition);
        // Hitting the camera edge ends the run, and the eye is expected to be hidden at that
        // point.
        Do("trigger Player CameraEdge");
        Assert.False(Shown("Eye"));
        Do("click BtnPlay", "frames 1");
        Assert.Equal(start, Find("Eye").transform.localPosition);
    }

    [Fact]
    public void SoundSwitchMutesAndStores()
    {
        Open("HopIn");
        Do("click BtnSound");
        Assert.False(PlayerPrefsX.GetBool("IsSoundOn"));
        Assert.Equal("IconSoundOff", Get<Image>("BtnSound").sprite.name);
        Do("key Space");
        // With sound off, the hop plays nothing on the manager's source; once it is on again,
        // exactly one sound plays.
        Assert.Empty(Get<AudioSource>("GameManager").played);
        Do("click BtnSound", "key Space");
        Assert.True(PlayerPrefsX.GetBool("IsSoundOn"));
        Assert.Single(Get<AudioSource>("GameManager").played);
    }

    [Fact]
    public void VideoButtonsFollowTheSwitchBlockHoppingAndGiveAcorns()
    {
        Open("HopIn");
        Assert.False(Shown("VideoReward"));
        Open("HopIn", "get_Show_Video_Button=1");
        Do("frames 1");
        Assert.True(Shown("VideoReward"));
        // While the video button is held down, Space must not start a hop; once it is released,
        // Space hops.
        Do("down VideoReward", "key Space");
        Assert.True(Body.isKinematic);
        Do("up VideoReward", "key Space");
        Assert.False(Body.isKinematic);
        Do("click BtnCharacterChoose", "click VideoRewardShop", "frames 1");
        // The shop's video call carries the arguments 2, 2, and its default answer lets the reward
        // through after one frame.
        Assert.Contains("show_Inter_Video_Ad(2, 2)", Calls);
        Assert.True(PlayerPrefsX.GetBool("IsEarnedChar2MovedEye"));
        Assert.Equal("Char2MovedEye", Get<Image>("Char2").sprite.name);
        // The character is given by the video, so the stored acorns stay at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("acorns"));
    }
}
