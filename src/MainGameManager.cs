/*
 * Drives the main menu: it shows the coin count, toggles a lock overlay each frame, and loads
 * scenes by name from button handlers. Most handlers load a scene directly. The HopIn button opens
 * a Service comment request while the lock is showing, and the reward button calls into the same
 * Service.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainGameManager : MonoBehaviour {
	public GameObject Lock;
	public Service service;
	public Text CoinText;
	// Use this for initialization
	void Start () {
		CoinText.text = GlobalValue.Coin.ToString ();
	}

	public void OnGuoDongOneBtnClick()
	{
		SceneManager.LoadScene ("GuoDongOne");
	}
	public void OnGuoDongTwoBtnClick()
	{
		SceneManager.LoadScene ("GuoDongTwo");
	}

	public void OnJumpJumpBtnClick()
	{
		SceneManager.LoadScene ("JumpJump");
	}

	public void OnJumpDownBtnClick()
	{
		SceneManager.LoadScene ("JumpDown");
	}
	// Update is called once per frame
	void Update () {
		// When CommentAppear is 1, the lock stays shown until TheRecordNumber[6] is nonzero; if
		// that array is null or shorter than seven entries, this throws every frame.
		if (GlobalValue.CommentAppear == 1) 
		{
			if (GlobalValue.TheRecordNumber [6] == 0)
			{
				Lock.SetActive (true);
			} 
			else
			{
				Lock.SetActive (false);
			}
		} 
		else
		{
			Lock.SetActive (false);
		}
		// The label is rewritten only when the text differs; Coin is parsed from PlayerPrefs twice
		// per frame here.
		if (CoinText.text != GlobalValue.Coin.ToString())
		{
			CoinText.text = GlobalValue.Coin.ToString();
		}
	}

	public void OnHopInBtnClick()
	{
		// The gate reads the lock state that Update last set.
		if (Lock.activeSelf) 
		{
			service.CallComment (2);
		}
		else
		{
			SceneManager.LoadScene ("HopIn");
		}
	}

	public void OnJoyJumpBtnClick()
	{
		SceneManager.LoadScene ("JoyJump");
	}

	public void OnRewardBtnClick()
	{
		service.CallCdkey ();
	}
}
