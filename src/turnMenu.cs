/*
 * Start asks the main camera's Service for the UI type; one second later, TurnToMenu loads Menu
 * for type 1 or Menu2 for type 2, and any other value loads nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class turnMenu : MonoBehaviour
{
	void Start ()
    {
        Camera.main.GetComponent<Service>().CallUIType();
        Invoke("TurnToMenu", 1f);
    }
    public void TurnToMenu()
    {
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
