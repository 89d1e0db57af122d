/*
 * Checks the start scene's timed move to a menu, and the two menus' buttons, coin texts and lock.
 * Scene changes wait for the end of a frame, so clicks that load a scene are followed by a frame
 * before Scene is read. SDK switches and answers reach the game one frame after the call, which is
 * why some checks wait two frames.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstSceneOpensMenuAfterOneSecond()
    {
        Open(Scenes.First);
        // Open has already run two frames, so the start scene must still be showing after 57
        // frames and gone by 63, which brackets the wait from both sides.
        Do("frames 55");
        Assert.Equal(Scenes.First, Scene);
        Do("frames 6");
        Assert.Equal("Menu", Scene);
        Assert.Contains("get_UI_Type()", Calls);
    }

    [Fact]
    public void FirstSceneOpensMenu2WhenTheSdkAnswersUiType2()
    {
        // The environment switch makes the SDK answer 2 for the UI type, which picks Menu2 over
        // Menu.
        Open(Scenes.First, "get_UI_Type=2");
        Do("frames 61");
        Assert.Equal("Menu2", Scene);
    }

    [Fact]
    public void MenuCoinTextFollowsTheCoinsAndTheKKey()
    {
        Open("Menu");
        // The text reads the coin value after a frame; the K key adds 5000, so 42 becomes 5042.
        GlobalValue.Coin = 42;
        Do("frames 1");
        Assert.Equal("42", Text("CoinText"));
        Do("key K");
        Assert.Equal("5042", Text("CoinText"));
    }

    [Fact]
    public void LockedBlockAsksForTheReviewThenOpens()
    {
        Open("Menu", "get_Show_Cm_Button=1");
        Do("click WangHongBtn");
        Assert.True(Shown("Lock"));
        // With the switch on, the locked button asks for a review instead of opening the scene.
        Do("click BlockBtn");
        Assert.Equal("Menu", Scene);
        Assert.Contains("show_Cm_Dialog(2)", Calls);
        // The review dialog's answer arrives on a later frame; it then removes the lock and
        // records 1 at index 6 of the stored array.
        Do("frames 2");
        Assert.False(Shown("Lock"));
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber")[6]);
        Do("click BlockBtn", "frames 1");
        Assert.Equal("Block", Scene);
    }

    [Fact]
    public void MenuButtonsOpenTheirScenesAndSwitchGroups()
    {
        foreach (string[] pair in new[] { new[] { "HomeBtn", "Home" }, new[] { "HopInBtn", "HopIn" }, new[] { "JumpDownBtn", "JumpDown" } })
        {
            // A fresh Open for each button, because a click here leaves the menu.
            Open("Menu");
            Do("click " + pair[0], "frames 1");
            Assert.Equal(pair[1], Scene);
        }
        Open("Menu");
        Do("click WangHongBtn");
        Assert.False(Shown("Group01"));
        Assert.True(Shown("Group02"));
        Do("click BackBtn");
        Assert.True(Shown("Group01"));
        // The second group's GuoDong button opens the GuoDongOne scene.
        Do("click WangHongBtn", "click GuoDongBtn", "frames 1");
        Assert.Equal("GuoDongOne", Scene);
    }

    [Fact]
    public void MenuOpensInformationMoreGamesAndHutui()
    {
        Open("Menu");
        Do("click InfoBtn", "click MoreGameBtn", "click HutuiBtn");
        Assert.True(Shown("Information"));
        Assert.Contains("JD_MoreGame()", Calls);
        Assert.Contains("go_To_Hutui_App_Detail()", Calls);
    }

    [Fact]
    public void Menu2CoinTextLockAndGames()
    {
        Open("Menu2", "get_Show_Cm_Button=1");
        GlobalValue.Coin = 7;
        Do("frames 1");
        Assert.Equal("7", Text("CoinText"));
        Assert.True(Shown("Lock"));
        // As in Menu, the first click asks for a review and only the second one, after the lock is
        // gone, opens HopIn.
        Do("click HopInBtn", "frames 2");
        Assert.Equal("Menu2", Scene);
        Assert.False(Shown("Lock"));
        Do("click HopInBtn", "frames 1");
        Assert.Equal("HopIn", Scene);
        foreach (string game in new[] { "GuoDongOne", "GuoDongTwo", "JumpJump", "JumpDown", "JoyJump" })
        {
            // Opened without the switch, so no lock stands in front of any game.
            Open("Menu2");
            Do("click " + game + "Btn", "frames 1");
            Assert.Equal(game, Scene);
        }
    }

    [Fact]
    public void ButtonEffectScalesIdleByTag()
    {
        Open("Menu");
        // Frames run in both groups so that the idle scaling of each button has time to show.
        Do("frames 20", "click WangHongBtn", "frames 20");
        Do("click BackBtn");
        Transform scale1 = Find("HopInBtn").transform;
        // Buttons are told apart by their tags: this one grows only in width, while the other
        // group's buttons grow evenly in both directions.
        Assert.True(scale1.localScale.x > 1);
        Assert.Equal(1, scale1.localScale.y);
        Do("click WangHongBtn");
        Transform scale2 = Find("GuoDongBtn").transform;
        Assert.True(scale2.localScale.x > 1);
        Assert.Equal(scale2.localScale.x, scale2.localScale.y);
    }

    [Fact]
    public void ButtonEffectHoverAndPressScales()
    {
        // The idle scaling of ButtonScale2 adds 0.15% a frame on top.
        Open("Menu");
        Do("click WangHongBtn", "down GuoDongBtn");
        // Pressing shrinks the button to about 0.8 and releasing grows it to about 1.2; the checks
        // round to two decimal places, so the small idle growth is not counted.
        Assert.Equal(0.8f, Find("GuoDongBtn").transform.localScale.y, 2);
        Do("up GuoDongBtn");
        Assert.Equal(1.2f, Find("GuoDongBtn").transform.localScale.y, 2);
    }
}
