/*
 * Asks the current Android activity to show an interstitial video, passing the given number. The
 * callback parses the reply with bool.Parse, which throws for text other than true or false.
 */
using UnityEngine;

public class ServiceGuoDongBlock : Service
{
    public int order_num_Block;

    public void CallVideo(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        order_num_Block = num;
        jo.Call("show_Inter_Video_Ad", order_num_Block);
    }

    public void GetVideoCallback(string str)
    {
        bool isReward = bool.Parse(str);
        if (isReward)
        {
            Debug.Log("+++++++++++");
            
        }
    }
}
