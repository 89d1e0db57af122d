using UnityEngine;

public static class gameManager 
{
    public static int characterPrice = 100;
    public static int coinsCount = 10;
    public static float waterSpeed = 1.25f;
    public static float characterJumpForce = 17;
    
    /// <summary>
    /// Each color array needs at least three entries because cameraFollow indexes them with values
    /// 0 to 2.
    /// </summary>
    public static Color32[] podsColor = { new Color32(255, 255, 255, 255), new Color32(180, 180, 255, 255), new Color32(191, 163, 163, 255) };//list of pod colors
    public static Color32[] fogColor = { new Color32(255, 255, 255, 255), new Color32(180, 180, 255, 255), new Color32(255, 226, 226, 255) };//list of fog colors
    public static Color32[] cameraColor = { new Color32(255, 255, 255, 255), new Color32(176, 176, 255, 255), new Color32(255, 226, 226, 255) };//list of camera colors
    public static Color32[] jellyCubeColor = { new Color32(255, 91, 1, 255), new Color32(255, 214, 1, 255), new Color32(211, 47, 47, 255) };//list of jelly cube colors

    /// <summary>
    /// pod1AnimationSpeed has three entries and pod2AnimationSpeed four, and spawnObjects picks
    /// indices 0 to 2 and 0 to 3 for them.
    /// </summary>
    public static float[] pod1AnimationSpeed = { 1.4f, 1.6f, 1.8f };
    public static float[] pod2AnimationSpeed = { 1.4f, 1.6f, 1.8f, 2.0f };

    /// <summary>
    /// Counted in deaths through the "showAd" PlayerPrefs counter.
    /// </summary>
    public static int showAdAfterDeathTimes = 5;

    //data
    public static string gameName = "跳跃\n小果冻";//跳跃果冻
    public static string rateUrl = "https://play.google.com/store/apps/details?id=game.package.name";//game link on playstore
    public static string leaderBoardId = "XXXXXXXXXXXXX";//google play connect leaderboard id
}
