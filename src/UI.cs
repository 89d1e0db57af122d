/*
 * Handles the menu and game-over buttons. Each frame, Update reads the "sound" and "music" flags
 * from PlayerPrefs and turns them into mute states and button sprites. sound() and music() only
 * flip those flags. retry() counts deaths in "showAd" and reloads the scene, and Update resets
 * that counter once it reaches gameManager.showAdAfterDeathTimes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour
{
    public Sprite[] soundSprites;
    public Sprite[] musicSprites;
    public Button soundBtn;
    public Button musicBtn;

    //视频按钮
    public GameObject GameOverVideoIsReward;
    public GameObject MenuVideoIsReward;

    public Service service;

    void Start()
    {
        // Only the value 1 shows both video buttons; any other value hides them.
        if (GlobalValue.VideoAppear == 1)
        {
            GameOverVideoIsReward.SetActive(true);
            MenuVideoIsReward.SetActive(true);
        }
        else
        {
            GameOverVideoIsReward.SetActive(false);
            MenuVideoIsReward.SetActive(false);
        }
        GameObject.Find("characterPrice").GetComponent<Text>().text = gameManager.characterPrice.ToString();
        GameObject.Find("logoText").GetComponent<Text>().text = gameManager.gameName;

        Social.localUser.Authenticate(success => { });//authenticate the social
    }

    void Update()
    {
        // With the limit initialized to 5, the counter reaching 5 after five retries is set back
        // to 0.
        if (PlayerPrefs.GetInt("showAd") >= gameManager.showAdAfterDeathTimes)
        {
            PlayerPrefs.SetInt("showAd", 0);
            PlayerPrefs.Save();
        }

        // 0 means music on, which is also what an unset key reads as, so music starts enabled;
        // sprite index 0 is the "on" image.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            Camera.main.GetComponent<AudioSource>().mute = false;
            musicBtn.GetComponent<Image>().sprite = musicSprites[0];
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().mute = true;
            musicBtn.GetComponent<Image>().sprite = musicSprites[1];
        }
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            // Sound effects play through the "water" object's AudioSource (water.playSounds), so
            // muting it silences jump, landing and coin sounds but not the camera's music.
            GameObject.Find("water").GetComponent<AudioSource>().mute = false;
            soundBtn.GetComponent<Image>().sprite = soundSprites[0];
        }
        else
        {
            GameObject.Find("water").GetComponent<AudioSource>().mute = true;
            soundBtn.GetComponent<Image>().sprite = soundSprites[1];
        }
    }

    public void rate()
    {
        Application.OpenURL(gameManager.rateUrl);
    }

    public void leader()
    {
        Social.ReportScore(PlayerPrefs.GetInt("highScore"), gameManager.leaderBoardId, success => { });//report the bestScor on the leaderboard
        Social.ShowLeaderboardUI();
    }

    public void sound()
    {
        // Flips between 0 and 1; Update applies the new mute state and sprite on the next frame.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
        }
        PlayerPrefs.Save();
    }

    public void music()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
        }
        PlayerPrefs.Save();
    }

    public void retry()
    {
        // Incremented before the reload, so the count survives into the reloaded scene.
        PlayerPrefs.SetInt("showAd", PlayerPrefs.GetInt("showAd") + 1);
        PlayerPrefs.Save();

        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// 返回主菜单
    /// </summary>
    public void OnBackMainBtnClick()
    {
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// 视频复活
    /// </summary>
    public void OnVideoIsReward()
    {
        service.CallVideo(5,2);
    }
}
