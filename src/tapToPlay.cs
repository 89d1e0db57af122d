using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Handles the switch from main menu to play and the game over screen, and shows the coin total.
/// </summary>
public class tapToPlay : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject gameMenu;
    public GameObject gameOverMenu;

    public GameObject jellyCube;
    public GameObject water;
    public GameObject firstPod;

    public GameObject deadParticles;//jelly stones particles

    public bool gameOver;//our jelly died

    public Text highScore;
    public Text score;
    
    public GameObject[] characters;
    public List<GameObject> jelly;

    Vector3 characterPos;//chacter position in the world

    void Start()
    {
        highScore = GameObject.Find("bestScore").GetComponent<Text>();//on the gameover menu
        score = GameObject.Find("gameOverScore").GetComponent<Text>();//on the gameover menu

        water = GameObject.Find("water");
        jellyCube = GameObject.FindGameObjectWithTag("jellyCube");

        mainMenu = GameObject.Find("mainMenu");
        gameMenu = GameObject.Find("gameMenu");//top panel where coins and score text is on it
        gameOverMenu = GameObject.Find("gameOverMenu");

        //extra components which are not in use youtil the game starts
        jellyCube.GetComponent<JellyCube>().enabled = false;
        water.GetComponent<water>().enabled = false;
        firstPod.GetComponent<Animator>().enabled = false;

        //setting the contet we want only to start
        mainMenu.SetActive(true);
        gameMenu.SetActive(false);
        gameOverMenu.SetActive(false);

        gameOver = false;

        updateCoins();//adjusting the coins on top panel
    }

    void Update()
    {
        // Game over work runs once: the script disables itself at the end of this block.
        if (gameOver)
        {
            gameMenu.SetActive(false);
            gameOverMenu.SetActive(true);//showing the game over menu

            if (PlayerPrefs.GetInt("highScore") < PlayerPrefs.GetInt("score"))//the best score comparing with the current score
            {
                PlayerPrefs.SetInt("highScore", PlayerPrefs.GetInt("score"));
                PlayerPrefs.Save();
            }

            score.text = PlayerPrefs.GetInt("score").ToString();//resporting the current score to the gameover menu
            highScore.text = PlayerPrefs.GetInt("highScore").ToString();//resporting the bestscore to the gameover menu

            GetComponent<tapToPlay>().enabled = false;//stop script
        }
    }

    public void updateCoins()
    {
        GameObject.Find("coins").GetComponent<Text>().text = PlayerPrefs.GetInt("totalCoins").ToString();
        Debug.Log(PlayerPrefs.GetInt("totalCoins").ToString()+ "_______________");
    }

    public void startGame()
    {
        characters = GameObject.FindGameObjectsWithTag("jellyCube");//looking after the characters in the world
        foreach (GameObject jellyCube in characters)
        {
            // choseChracter.startGame is true while the question mark is centered, so starting is
            // blocked then.
            if (!Camera.main.GetComponent<choseChracter>().startGame)
            {
                if (jellyCube.transform.position.x == 0)
                {
                    GameObject.Find("water").GetComponent<water>().jellyCube = jellyCube.gameObject;
                    this.jellyCube = jellyCube.gameObject;

                    this.jellyCube.GetComponent<JellyCube>().enabled = true;//enable the chosen character
                    mainMenu.SetActive(false);//disable the main menu
                    water.GetComponent<water>().enabled = true;//enable the first pod and the water
                    firstPod.GetComponent<Animator>().enabled = true;
                    gameMenu.SetActive(true);//unable the top panel ; coins and score

                    GameObject.Find("score").GetComponent<Text>().color = gameManager.jellyCubeColor[Camera.main.GetComponent<cameraFollow>().colorRandom];

                    Camera.main.GetComponent<choseChracter>().enabled = false;//disable the tapped pods list for not been tapped anymore

                    PlayerPrefs.SetString("chosenCharacter", jellyCube.gameObject.name);//saving the current character in a player preference
                    PlayerPrefs.Save();
                }
                else//destroy any not chosen character have tapped once it is not started yet lel
                {
                    // Characters not at x == 0 are destroyed at the end of the frame.
                    characterPos = jellyCube.transform.position;
                    Destroy(jellyCube.gameObject);
                    Instantiate(deadParticles, characterPos, Quaternion.Euler(270, 0, 0));
                }
            }
        }

        // The chosen character's springs array is cleared; its Update fills it again every frame.
        this.jellyCube.GetComponent<JellyCube>().springs = null;//avoid making bug from this array
    }
}
