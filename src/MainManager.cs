/*
 * Drives a menu screen that shows the coins, keeps a lock overlay in sync each frame, loads scenes
 * from its buttons, and switches between two panel groups. The Block button and the lock rule
 * match MainGameManager's HopIn behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainManager : MonoBehaviour {
	public Text cointext;
	public GameObject Lock;
	public Service service;

	public GameObject Group01;
	public GameObject Group02;

	void Update () 
	{
		// Unlike MainGameManager, the label is reassigned every frame without a comparison.
		cointext.text = GlobalValue.Coin.ToString();
		if (GlobalValue.CommentAppear == 1) 
		{
			// Indexes TheRecordNumber[6], so the array must already hold at least seven entries.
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
	}


	public void OnMiniCatBtnClick()
	{		
		// Camera.main must carry a Service component, or GetComponent returns null and the call
		// throws before the scene loads.
		Camera.main.GetComponent<Service> ().CallUIType ();
		SceneManager.LoadScene ("Home");
	}

	public void OnHopInBtnClick()
	{
		SceneManager.LoadScene ("HopIn");
	}

	public void OnJumpDownBtnClick()
	{
		SceneManager.LoadScene ("JumpDown");
	}

	public void OnBlockBtnClick()
	{
		if (!Lock.activeSelf) 
		{
			SceneManager.LoadScene ("Block");
		} 
		else
		{
			service.CallComment (2);
		}
	}

	public void UpdateLockState()
	{
		// Update recomputes the lock on the next frame, so this lasts only if CommentAppear or
		// TheRecordNumber[6] has changed too.
		Lock.SetActive (false);
	}

	public void OnGuoDongBtnClick()
	{
		SceneManager.LoadScene ("GuoDongOne");
	}

	public void OnRewardBtnClick()
	{
		service.CallCdkey ();
	}

	public void OnBackGroup01BtnClick()
	{
		// The two group handlers show exactly one of the two panels at a time.
		Group01.SetActive (true);
		Group02.SetActive (false);
	}

	public void OnWangHongBtnClick()
	{
		Group01.SetActive (false);
		Group02.SetActive (true);
	}
}
