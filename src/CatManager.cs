using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the "Canvas" of the Home scene
/// </summary>
public class CatManager : MonoBehaviour {

	/// <summary>
	/// Back to the menu of the UI type, as the back key does in the other scenes
	/// </summary>
	public void OnBackBtnClick()
	{
		SceneManager.LoadScene (GlobalValue.UITypeAppear == 2 ? "Menu2" : "Menu");
	}
}
