/*
 * Drives game scenes through the Game test helpers to check where the back key leads and how
 * GlobalValue changes after payment, replayed-order, video-ad, redemption-code and SDK-switch
 * callbacks. Each test opens a scene with Open and acts with Do. Before acting, a test can use
 * Answer, or Open's extra arguments, to set what a named SDK call returns. It then reads Calls,
 * Scene, Text or GlobalValue, and the trailing "frames 1" lets a frame pass before each check.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ServiceTests
{
    [Fact]
    public void UnpaidOrdersLeaveCoinsAndRecordsAlone()
    {
        Open("Block");
        // No answer is set for SDKPay, so all six buy buttons are clicked unpaid. The last click
        // should log SDKPay(6, 6), while coins, the first purchase record and the Buy1 button stay
        // unchanged.
        for (int i = 1; i <= 6; i++) { Do("click Commodity" + i + "/Buy" + i, "frames 1"); }
        Assert.Contains("SDKPay(6, 6)", Calls);
        Assert.Equal(0, GlobalValue.Coin);
        Assert.Equal(0, GlobalValue.TheRecordNumber[0]);
        Assert.True(Shown("Buy1"));
    }

    [Fact]
    public void PaidOrdersGiveTheirCoins()
    {
        Open("Block");
        Answer("SDKPay", "true");
        Do("click Buy1", "frames 1");
        Assert.Equal(500, GlobalValue.Coin);
        Assert.Equal(1, PlayerPrefsExtend.GetIntArray("TheRecordNumber")[0]);
        Assert.False(Shown("Buy1"));
        // These are running totals after Buy2 to Buy5. Each click adds 1000, 5000, 10000 and 20000
        // in turn to the 500 from Buy1; for example, 1500 + 5000 = 6500 after Buy3.
        int[] totals = { 1500, 6500, 16500, 36500 };
        for (int i = 2; i <= 5; i++)
        {
            Do("click Buy" + i, "frames 1");
            Assert.Equal(totals[i - 2], GlobalValue.Coin);
        }
    }

    [Fact]
    public void BudanReplaysTheWaitingOrderOnly()
    {
        Open("Block");
        MainService.CallBudan();
        Do("frames 1");
        Assert.Equal(0, GlobalValue.Coin);
        // The first replay has no waiting order answered and adds nothing. Answering 3 makes the
        // replay grant 5000, the same amount Buy3 adds above.
        Answer("check_Budan_Now", "3");
        MainService.CallBudan();
        Do("frames 1");
        Assert.Equal(5000, GlobalValue.Coin);
    }

    [Fact]
    public void BlockVideoButtonAsksForAVideo()
    {
        Open("Block");
        Do("click VideoBtn", "frames 1");
        Assert.Contains("show_Inter_Video_Ad(1)", Calls);
    }

    [Fact]
    public void VideoRewardsOfJumpDownAndGameZero()
    {
        Open("JumpDown");
        Do("click VideoBtn", "frames 1");
        // JumpDown's video button shows 20 in CoinsText, while Menu's video button shows 500 in
        // CoinText.
        Assert.Equal("20", Text("CoinsText"));
        Open("Menu");
        Do("click VideoBtn", "frames 1");
        Assert.Equal("500", Text("CoinText"));
    }

    [Fact]
    public void SkippedVideoGivesNothing()
    {
        // When the video call answers false, the reward must not pay out.
        Open("Menu", "show_Inter_Video_Ad=false");
        Do("click VideoBtn", "frames 1");
        Assert.Equal(0, GlobalValue.Coin);
    }

    [Fact]
    public void SdkSwitchesSetTheirValues()
    {
        // The answers are set before the four Call methods run, so each read finds its value, and
        // a frame passes before the checks.
        Open("Menu", "get_UI_Type=2", "get_Show_Video_Button=1", "get_Show_Cm_Button=1", "get_Show_Hutui_Button=1",
            "get_NoTest_BL=30", "get_Show_Ad_Level=4");
        MainService.CallUIType();
        MainService.CallHutuiAppeared();
        MainService.CallGetNoTest_BL();
        MainService.CallShowAdsLevel();
        Do("frames 1");
        Assert.Equal(2, GlobalValue.UITypeAppear);
        Assert.Equal(1, GlobalValue.VideoAppear);
        Assert.Equal(1, GlobalValue.CommentAppear);
        Assert.Equal(1, GlobalValue.HutuiAppear);
        Assert.Equal(30, GlobalValue.GetNoTest_BL);
        Assert.Equal(4, GlobalValue.GetShowAdsLevel);
    }

    [Fact]
    public void RedemptionCodeRefusedBySdkGivesNothing()
    {
        Open("Menu");
        // The redemption button only opens the SDK dialog; with no code sent back, coins stay at
        // zero.
        Do("click RewardBtn", "frames 1");
        Assert.Contains("show_Ex_Dialog()", Calls);
        Assert.Equal(0, GlobalValue.Coin);
    }

    [Fact]
    public void RedemptionCodesGive500TimesTheirNumber()
    {
        Open("Menu");
        int expected = 0;
        for (int n = 0; n <= 11; n++)
        {
            // Codes go straight to the camera's GetEx_ID handler. Codes 1 to 10 add 500 times the
            // number, so 3 adds 1500 and the whole run reaches 27500; codes 0 and 11 add nothing.
            EngineHost.Send("Main Camera", "GetEx_ID", n.ToString());
            Do("frames 1");
            expected += n >= 1 && n <= 10 ? 500 * n : 0;
            Assert.Equal(expected, GlobalValue.Coin);
        }
    }

    [Fact]
    public void BackKeyInMenusHomeAndMain()
    {
        Open("Menu");
        Do("back");
        Assert.Contains("gameExit()", Calls);
        Assert.Equal("Menu", Scene);
        Open("Home");
        // Setting UITypeAppear to 2 before pressing back sends Home to Menu2 instead of Menu.
        GlobalValue.UITypeAppear = 2;
        Do("back", "frames 1");
        Assert.Equal("Menu2", Scene);
        Open("Main");
        Do("back", "frames 1");
        Assert.Equal("SelectLevel", Scene);
    }

    [Fact]
    public void BackKeyLeavesAGameAtItsMenuOnly()
    {
        // Before play starts, back returns each game to Menu.
        foreach (string game in new[] { "GuoDongOne", "HopIn", "Block", "JumpDown" })
        {
            Open(game);
            Do("back", "frames 1");
            Assert.Equal("Menu", Scene);
        }
        // Once play has started (by a tap, a camera-edge trigger, or JumpDown's canvas hidden with
        // alpha 0), back leaves the scene as it is.
        Open("GuoDongOne");
        Do("tap tapToPlay", "back", "frames 1");
        Assert.Equal("GuoDongOne", Scene);
        Open("HopIn");
        Do("trigger Player CameraEdge", "back", "frames 1");
        Assert.Equal("HopIn", Scene);
        Open("JumpDown");
        Get<CanvasGroup>("Canvas").alpha = 0;
        Do("back", "frames 1");
        Assert.Equal("JumpDown", Scene);
    }
}
