/*
 * Persists player settings, counters and timestamps in PlayerPrefs through static properties that
 * read or write storage on every access, with no caching. Some getters first write their default
 * when the key is missing, so the key exists afterward; others only return a fallback. Coin is
 * stored as a string and parsed back to int. The two DateTime fields hold values only after their
 * Read method has run, and each Refresh method saves the current field as a culture-formatted
 * string.
 */
using UnityEngine;

public class GlobalValue : MonoBehaviour {

	static string coin = "coin";
	static string apple = "apple";
	static string sevenDayValue = "sevenDayValue";
	static string videoAppear = "videoAppear";
	static string commentAppear = "commentAppear";
	static string hutuiAppear = "hutuiAppear";


	/// <summary>
	/// Public so callers can use this key name directly with PlayerPrefs.
	/// </summary>
	public static string uiTypeAppear = "uiTpyeAppear";
	
	static string getNoTest_BL = "getNoTest_BL";
	static string budan = "budan";
	static string getShowAdsLevel = "getShowAdsLevel";

	/// <summary>
	/// Not assigned in this class; the menu managers read index 6 every frame, so it must hold at
	/// least seven entries before then.
	/// </summary>
	public static int[] TheRecordNumber;

	private static bool allSoundPlay;

	public static int UITypeAppear
	{
		get
		{
			// The missing key is written with 1, so HasKey is true after the first read.
			if (!PlayerPrefs.HasKey(uiTypeAppear))
			{
				PlayerPrefs.SetInt (uiTypeAppear, 1);
			}
			return PlayerPrefs.GetInt (uiTypeAppear, 1);
		}
		set
		{
			PlayerPrefs.SetInt (uiTypeAppear, value);
		}
	}



	public static int Coin
	{
		get
		{
			// int.Parse throws FormatException or OverflowException if the stored text is not a
			// valid int; an absent key reads as 0.
			if (PlayerPrefs.HasKey ("SaveCoin")) 
			{
				return int.Parse (PlayerPrefs.GetString ("SaveCoin"));
			}
			else
			{
				return 0;
			}
		}
		set{PlayerPrefs.SetString ("SaveCoin", value.ToString ());}
	}

	public static int SevenDayValue
	{
		// Unlike UITypeAppear, an absent key returns 0 without being created.
		get{return PlayerPrefs.GetInt (sevenDayValue, 0);}
		set{PlayerPrefs.SetInt (sevenDayValue, value);}
	}

	public static int VideoAppear
	{
		get
		{
			if (!PlayerPrefs.HasKey(videoAppear))
			{
				PlayerPrefs.SetInt (videoAppear, 0);
			}
			return PlayerPrefs.GetInt (videoAppear, 0);
		}
		set
		{
			PlayerPrefs.SetInt (videoAppear, value);
		}
	}

	public static int CommentAppear
	{
		get
		{
			if (!PlayerPrefs.HasKey(commentAppear))
			{
				PlayerPrefs.SetInt (commentAppear, 0);
			}
			return PlayerPrefs.GetInt (commentAppear, 0);
		}
		set
		{
			PlayerPrefs.SetInt (commentAppear, value);
		}
	}

	public static int HutuiAppear
	{
		get
		{
			if (!PlayerPrefs.HasKey(hutuiAppear))
			{
				PlayerPrefs.SetInt (hutuiAppear, 0);
			}
			return PlayerPrefs.GetInt (hutuiAppear, 0);
		}
		set
		{
			PlayerPrefs.SetInt (hutuiAppear, value);
		}
	}

	public static bool AllSoundPlay
	{
		// Only a stored 1 reads as true; an absent key or any other number reads as false.
		get { return PlayerPrefs.GetInt("allSoundPlay", 0) == 1 ? true : false; }
		set{ PlayerPrefs.SetInt("allSoundPlay", value ? 1 : 0); }
	}

	public static int GetNoTest_BL
	{
		// Falls back to 100 when the key is absent.
		get{return PlayerPrefs.GetInt (getNoTest_BL, 100);}
		set{PlayerPrefs.SetInt (getNoTest_BL, value);}
	}

	public static int Budan
	{
		get{return PlayerPrefs.GetInt(budan, 0);}
		set{PlayerPrefs.SetInt(budan, value);}
	}

	public static int GetShowAdsLevel
	{
		get{return PlayerPrefs.GetInt(getShowAdsLevel, 0);}
		set{PlayerPrefs.SetInt (getShowAdsLevel, value);}
	}

	//上次抽奖时间
	public static System.DateTime LastChoujiangTime;
	public static void ReadLastChoujiangTime()
	{
		string s = PlayerPrefs.GetString("LastChoujiangTime");
		// GetString returns an empty string for a missing key, so a missing key and a stored empty
		// value both take this branch.
		if (s == string.Empty)
		{
			//默认为前一天
			LastChoujiangTime = System.DateTime.Now.AddDays(-1);
			RefreshLastChoujiangTime();
		}
		else
		{
			try
			{
				// DateTime.ToString and Parse both use the current culture. If parsing fails, the
				// stored time is reset to the first run's default.
				LastChoujiangTime = System.DateTime.Parse(s);
				Debug.Log("读取上次抽奖时间：" + LastChoujiangTime);
			}
			catch (System.Exception)
			{
				Debug.Log("bug");
				LastChoujiangTime = System.DateTime.Now.AddDays(-1);
				RefreshLastChoujiangTime();
			}
			
		}
	}
	/// <summary>
	/// Saves whatever the field holds; if nothing has assigned it, it saves the DateTime default.
	/// </summary>
	public static void RefreshLastChoujiangTime()
	{
		Debug.Log("保存抽奖时间：" + LastChoujiangTime);	
		PlayerPrefs.SetString("LastChoujiangTime", LastChoujiangTime.ToString());
	}
	
	//上次自动打开转盘时间
	public static System.DateTime LastAutoOpenChoujiangTime;
	/// <summary>
	/// Same pattern as ReadLastChoujiangTime: a missing or unparseable value becomes one day before
	/// now and is written back.
	/// </summary>
	public static void ReadLastAutoOpenChoujiangTime()
	{
		string s = PlayerPrefs.GetString("LastAutoOpenChoujiangTime");
		if (s == string.Empty)
		{
			//默认为前一天
			LastAutoOpenChoujiangTime = System.DateTime.Now.AddDays(-1);
			RefreshLastAutoOpenChoujiangTime();
		}
		else
		{
			try
			{
				LastAutoOpenChoujiangTime = System.DateTime.Parse(s);
				Debug.Log("读取上次自动打开转盘时间：" + LastAutoOpenChoujiangTime);
			}
			catch (System.Exception)
			{
				Debug.Log("bug");
				LastAutoOpenChoujiangTime = System.DateTime.Now.AddDays(-1);
				RefreshLastAutoOpenChoujiangTime();
			}
		}
	}
	public static void RefreshLastAutoOpenChoujiangTime()
	{
		PlayerPrefs.SetString("LastAutoOpenChoujiangTime", LastAutoOpenChoujiangTime.ToString());
	}
	
	public static int APPLE
	{
		get{return PlayerPrefs.GetInt (apple, 0);}
		set{PlayerPrefs.SetInt (apple, value);}
	}
	
}
