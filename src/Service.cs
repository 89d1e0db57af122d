/*
 * Connects the game to the Android activity and applies the rewards it reports. Each Call method
 * takes UnityPlayer.currentActivity and invokes a named Java method on it. Each string-taking Get
 * method parses a reply and writes GlobalValue, PlayerPrefs or scene objects. Purchases, rewarded
 * videos and comment dialogs store a request id in a static field before the call (order_num,
 * gameID and rewardID, order_num2); the matching callback reads that id to pick the reward and
 * then resets it to 99, so the request has to come before its reply. Awake loads saved record
 * flags and runs the startup queries, and GameExit picks a back action from the active scene's
 * name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Service : MonoBehaviour
{
    /// <summary>
    /// Id of the pending purchase, set by a CallPayN method or by GetBudanCallback and read by
    /// GetPayCallback. The value 99 matches no reward branch, so it marks that nothing is pending.
    /// Being static, it is shared by every Service instance and survives scene loads.
    /// </summary>
    private static int order_num = 99;
    /// <summary>
    /// Set together with rewardID by CallVideo so GetVideoCallback can tell which game earned the
    /// reward; 99 means no video reward is pending.
    /// </summary>
    public static int gameID = 99;
    public static int rewardID = 99;
    /// <summary>
    /// Id of the pending comment-dialog request, set by CallComment and read by GetCmCallback,
    /// which resets it to 99 after a successful reply.
    /// </summary>
    public static int order_num2 = 99;
    public static Service instance;

    /// <summary>
    /// Defaults to false, so the Android calls in Awake run unless something sets this to true
    /// first.
    /// </summary>
    public static bool UnityEditor;

    /// <summary>
    /// Scene-specific references used by the reward callbacks and by GameExit. Each one must be
    /// assigned in any scene where its branch can run, or that branch throws a
    /// NullReferenceException.
    /// </summary>
    public tapToPlay GuoDongOneTapToPlay;
    public HopIn.QMenuManager HopInQMenuManager;
    public MainManager mainManager;
    public EndlessManager.Game_Controller JumpDownGameController;
    public CatManager CatCanvas;

    public GameObject BlockMainMenuGui;
    public GameObject HopInPanelGamePLay;
    public GameObject GuoDongOneMainMenu;
    public GameObject GamejumpdownMENU;



    /// <summary>
    /// Integer snapshot of the JumpDown menu's CanvasGroup alpha. The cast truncates, so an alpha
    /// of 1.0 gives 1 and 0.5 gives 0; GameExit therefore treats that menu as shown only when it is
    /// fully opaque.
    /// </summary>
    int JumpDownCanvas;
    void Awake()
    {
        // Loads the saved record flags before any callback writes them: the purchase callback sets
        // index 0 and the comment callback sets index 6.
        GlobalValue.TheRecordNumber = PlayerPrefsExtend.GetIntArray("TheRecordNumber", 0, 10);
        // Resets the time scale so a scene entered from a paused state runs at normal speed.
        Time.timeScale = 1;
        if (!UnityEditor)
        {
            // Only the Menu scene asks the activity to check again. Every scene then asks whether
            // the video and comment buttons should appear; GetValueOfVideoCallback and
            // GetValueOfCommentCallback store those answers.
            if (SceneManager.GetActiveScene().name == "Menu")
            {
                CallCheckAgain();
            }
            CallVideoAppeared();
            CallCommentAppeared();
        }
    }
    void Start()
    {
        // These objects exist only in their own scenes, so they are looked up by name here.
        // GameObject.Find returns only active objects.
        if (SceneManager.GetActiveScene().name == "Home")
        {
            CatCanvas = GameObject.Find("Canvas").GetComponent<CatManager>();
        }
        if (SceneManager.GetActiveScene().name == "Block")
        {
            BlockMainMenuGui = GameObject.Find("MainMenuGui");
        }
        // Runs in every scene, so GamejumpdownMENU must be assigned wherever this component is
        // placed.
        JumpDownCanvas = (int)GamejumpdownMENU.GetComponent<CanvasGroup>().alpha;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            GlobalValue.Coin += 5000;
        }
    }

    //--1.  支付  
    public void CallPay1(int index)
    {
        // Each CallPayN differs only in the order id it stores. That id must be set before SDKPay
        // is called, because GetPayCallback reads it to choose the reward. For example, CallPay3
        // stores 3, and a later "true" reply adds 5000 coins.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 1;
        // The index argument is passed to SDKPay unchanged, together with the stored order id.
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay2(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 2;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay3(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 3;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay4(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 4;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay5(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 5;
        jo.Call("SDKPay", index, order_num);
    }
    public void CallPay6(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num = 6;
        jo.Call("SDKPay", index, order_num);
    }

    public void GetPayCallback(string str)
    {
        // bool.Parse accepts only true or false text (any case, surrounding spaces allowed) and
        // throws FormatException on anything else. A false reply grants nothing and leaves
        // order_num as it was.
        bool bol = bool.Parse(str);
        if (bol == true)
        {
            // The order id selects the reward: 1 gives 500 coins plus the slot-0 record, 2 gives
            // 1000, 3 gives 5000, 4 gives 10000 and 5 gives 20000. Any other id grants nothing,
            // but order_num is still reset.
            if (order_num == 1)
            {
                GlobalValue.Coin += 500;

                // Order 1 also marks slot 0, writes the array back through PlayerPrefsExtend, and
                // hides the Buy1 button found by a fixed hierarchy path under Canvas. That path
                // must exist when the reply arrives.
                GlobalValue.TheRecordNumber[0] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
                GameObject.Find("Canvas").transform.Find("MainMenuBackground/Shop/MainMenuShop(Clone)/Commodity1/Buy1").gameObject.SetActive(false);
            }
            else if (order_num == 2)
            {
                GlobalValue.Coin += 1000;
            }
            else if (order_num == 3)
            {
                GlobalValue.Coin += 5000;
            }
            else if (order_num == 4)
            {
                GlobalValue.Coin += 10000;
            }
            else if (order_num == 5)
            {
                GlobalValue.Coin += 20000;
            }
            // Resetting to 99 means a repeated true reply grants nothing, because no branch
            // matches 99.
            order_num = 99;
        }
    }

    //--2.  进出游戏  
    public void CallInMenu()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("in_Maps_Screen");
    }
    public void CallInGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("in_Game_Screen");
    }
    //>>>>>>>>>>
    //--3.  视频广告  
    public void CallVideoAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Video_Button");
    }
    public void GetValueOfVideoCallback(string str)//视频按钮是否出来回调
    {
        // The reply is stored raw in GlobalValue.VideoAppear for other code to compare. Text that
        // is not a number makes int.Parse throw.
        int index = int.Parse(str);
        GlobalValue.VideoAppear = index;
    }

    public void CallVideo(int _gameID, int _rewardID)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The ids are saved before the ad is shown because GetVideoCallback routes the reward by
        // them. For example, CallVideo(3, 2) followed by a true reply adds 20 to the COINS pref
        // and refreshes the JumpDown coin text.
        gameID = _gameID;
        rewardID = _rewardID;
        Debug.Log(_gameID + "+++++" + _rewardID);
        jo.Call("show_Inter_Video_Ad", gameID, rewardID);
    }
    public void GetVideoCallback(string str)//视频广告观看是否完毕
    {
        // A false reply grants nothing and leaves gameID as it was.
        bool bol = bool.Parse(str);
        if (bol == true)
        {
            // The callback branches on game id and then on reward id. Only the pairs (0,1), (2,2),
            // (3,2) and (5,2) change anything, and the last three each need their scene's manager
            // field assigned.
            if (gameID == 0)//Service进行回调处理
            {
                if (rewardID == 1)
                {
                    GlobalValue.Coin += 500;
                }
            }
            else if (gameID == 1)
            {
                if (rewardID == 1)
                {
                }
                else if (rewardID == 2)
                {
                }
            }
            else if (gameID == 2)//HopIn
            {
                if (rewardID == 1)
                {
                }
                else if (rewardID == 2)
                {
                    // PlayerPrefs.GetInt returns 0 for a missing key, so the first reward sets
                    // acorns to 100. The same holds for COINS and totalCoins below.
                    PlayerPrefs.SetInt("acorns", PlayerPrefs.GetInt("acorns") + 100);
                    HopInQMenuManager.CallBackOnVideoIsRewardBtnClick();
                    HopInQMenuManager.UpdatextAcornQty();
                }
            }
            else if (gameID == 3)////JumpDown
            {
                if (rewardID == 1)
                {
                }
                else if (rewardID == 2)
                {
                    PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") + 20);
                    JumpDownGameController.UpdateCoinsText();
                }
            }
            else if (gameID == 4)
            {
                if (rewardID == 1)
                {
                }
                else if (rewardID == 2)
                {
                }
            }
            else if (gameID == 5)//GuoDongOne
            {
                if (rewardID == 1)
                {

                }
                else if (rewardID == 2)
                {
                    PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + 30);
                    GuoDongOneTapToPlay.updateCoins();
                }

            }
            // Only gameID is cleared. rewardID keeps its value, but it has no effect until a new
            // gameID other than 99 is stored.
            gameID = 99;
        }
    }
    //>>>>>>>>>>
    //--4.  留言广告  
    public void CallCommentAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Cm_Button");
    }
    public void GetValueOfCommentCallback(string str)//留言按钮是否出来回调
    {
        int index = int.Parse(str);
        GlobalValue.CommentAppear = index;
    }
    public void CallComment(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Stored so GetCmCallback knows which reward to grant: 1 adds 5000 coins and marks slot 6,
        // while 2 marks slot 6 only.
        order_num2 = num;
        jo.Call("show_Cm_Dialog", order_num2);
    }
    public void GetCmCallback(string str)//评论广告是否观看完毕回调
    {
        bool bol = bool.Parse(str);
        if (bol == true)
        {
            if (order_num2 == 1)
            {
                GlobalValue.Coin += 5000;

                // The slot-6 flag is written back through PlayerPrefsExtend straight away, so the
                // unlock persists along with the coin grant.
                GlobalValue.TheRecordNumber[6] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }
            else if (order_num2 == 2)
            {
                // Menu2 has no MainManager: its lock follows TheRecordNumber[6] by itself.
                if (mainManager != null) { mainManager.UpdateLockState(); }
                GlobalValue.TheRecordNumber[6] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }
            order_num2 = 99;
            // After a successful reply, the activity is asked again whether the comment button
            // should appear, so GlobalValue.CommentAppear is refreshed.
            CallCommentAppeared();
        }
    }
    //>>>>>>>>>>
    //--5.  界面状态  
    public void CallUIType()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_UI_Type");
    }
    public void GetUIType(string str)//是否进入001界面回调
    {
        int index = int.Parse(str);
        GlobalValue.UITypeAppear = index;
    }
    //>>>>>>>>>>
    //--7.  互推  
    public void CallHutuiAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Hutui_Button");
    }
    public void GetValueOfHutuiCallback(string str)//互推按钮回调
    {
        int index = int.Parse(str);
        GlobalValue.HutuiAppear = index;
    }
    public void CallHutui()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("go_To_Hutui_App_Detail");
    }
    //>>>>>>>>>>
    //--8.  兑换码  
    public void CallCdkey()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Ex_Dialog");
    }
    //--8. GetEX_ID
    public void GetEx_ID(string str)
    {
        // Redeem ids 1 to 10 grant 500 times the id in coins; for example, 4 gives 2000. Any other
        // id changes nothing.
        int index = int.Parse(str);
        if (index == 1)
        {
            GlobalValue.Coin += 500;
        }
        else if (index == 2)
        {
            GlobalValue.Coin += 1000;
        }
        else if (index == 3)
        {
            GlobalValue.Coin += 1500;
        }
        else if (index == 4)
        {
            GlobalValue.Coin += 2000;
        }
        else if (index == 5)
        {
            GlobalValue.Coin += 2500;
        }
        else if (index == 6)
        {
            GlobalValue.Coin += 3000;
        }
        else if (index == 7)
        {
            GlobalValue.Coin += 3500;
        }
        else if (index == 8)
        {
            GlobalValue.Coin += 4000;
        }
        else if (index == 9)
        {
            GlobalValue.Coin += 4500;
        }
        else if (index == 10)
        {
            GlobalValue.Coin += 5000;
        }
    }
    //8.---BL
    public void CallGetNoTest_BL()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_NoTest_BL");
    }
    public void GetPercentCallback(string str)
    {
        int index = int.Parse(str);
        GlobalValue.GetNoTest_BL = index;
    }
    //--9.  补单  
    public void CallBudan()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("check_Budan_Now");
    }
    public void GetBudanCallback(string str)
    {
        int index = int.Parse(str);
        // A non-zero id is treated as a completed paid order and replayed through GetPayCallback;
        // for example, "2" grants 1000 coins. It overwrites any order_num still pending, and 0
        // means there is nothing to restore.
        if (index != 0)
        {
            order_num = index;
            GetPayCallback("true");
        }
    }
    //--10. 插屏Ad 关卡  
    public void CallShowAdsLevel()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("get_Show_Ad_Level");
    }
    public void GetShowAdsLevel(string str)
    {
        int index = int.Parse(str);
        GlobalValue.GetShowAdsLevel = index;
    }
    public void CallShowAds()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Inter_Ad");
    }
    //--11. 重新检测   Check Again
    public void CallCheckAgain()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("checkSendFlag_Again");
    }
    //--Toast
    public void CallShowToast(string str0)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showToast", str0);
    }
    //>>>>>>>>>>
    //--12. 游戏退出 
    public void GameExit()
    {
        // Read again on every back press because the menu's alpha can change after Start.
        JumpDownCanvas = (int)GamejumpdownMENU.GetComponent<CanvasGroup>().alpha;
        // Menu scenes hand the exit to the activity, while Home and Main navigate inside the game.
        // The four game scenes return to a menu only while their own menu panel is showing.
        if (SceneManager.GetActiveScene().name == "Menu" || SceneManager.GetActiveScene().name == "Menu2")
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("gameExit");
        }
        else if (SceneManager.GetActiveScene().name == "Home")
        {
            CatCanvas.OnBackBtnClick();
        }
        else if (SceneManager.GetActiveScene().name == "Main")
        {
            SceneManager.LoadScene("SelectLevel");
        }
        else if (SceneManager.GetActiveScene().name == "Block" && BlockMainMenuGui.activeSelf ||
                 SceneManager.GetActiveScene().name == "HopIn" && HopInPanelGamePLay.activeSelf ||
                 SceneManager.GetActiveScene().name == "GuoDongOne" && GuoDongOneMainMenu.activeSelf ||
                 SceneManager.GetActiveScene().name == "JumpDown" && JumpDownCanvas == 1)
        {
            // GlobalValue.UITypeAppear is read right after the request. It holds whatever
            // GetUIType last stored, and any value other than 1 or 2 leaves the scene unchanged.
            CallUIType();
            if (GlobalValue.UITypeAppear == 1)
            {
                SceneManager.LoadScene("Menu");
            }
            else if (GlobalValue.UITypeAppear == 2)
            {
                SceneManager.LoadScene("Menu2");
            }

        }
    }

    public void OpenMoreGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("JD_MoreGame");
    }
    public void OpenInfo()
    {
        // Needs an active object named Canvas. Transform.Find also finds inactive children, which
        // is what lets SetActive(true) show a hidden Information panel.
        GameObject canvas = GameObject.Find("Canvas");
        GameObject Information = canvas.transform.Find("Information").gameObject;
        if (Information != null)
        {
            Information.SetActive(true);
        }
    }
}
