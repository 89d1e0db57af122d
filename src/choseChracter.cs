/*
 * Runs the menu carousel of characters. Start spawns the unlocked characters and a question-mark
 * placeholder in a row 1.5 apart, using the saved "character" count. It then gathers every
 * "jellyCube"-tagged object into jelly and shifts the row until the saved "chosenCharacter" sits
 * at x = 0. A click on a row member buys the next character or scrolls the row, and a click that
 * misses it while over UI starts the game through tapToPlay. Every frame, whatever sits at x = 0
 * decides which panel shows and sets startGame, which tapToPlay checks before starting.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class choseChracter : MonoBehaviour
{
    public GameObject lockedCharacter;
    public GameObject tapTopPlay;
    public GameObject unlockCharacter;
    public GameObject[] characterJelly;//our characters
    public GameObject[] characters;//the arranged characters
    public float xPos;

    public bool startGame;

    public int x;
    public int i;
    public List<GameObject> jelly;

    RaycastHit hit;
    Ray ray;
    void Start()
    {
        unlockCharacter.SetActive(false);
        // The saved count picks how many prefabs precede the placeholder: with 2,
        // characterJelly[1] goes to 1.5, [2] to 3.0 and the question mark to 4.5; with 3 no
        // placeholder is made.
        if (PlayerPrefs.GetInt("character") == 0)
        {
            Instantiate(lockedCharacter, new Vector3(1.50f, 0.535f, 5.7f), Quaternion.Euler(-90, -180, 0));
        }
        else if (PlayerPrefs.GetInt("character") == 1)
        {
            Instantiate(characterJelly[PlayerPrefs.GetInt("character")], new Vector3(1.50f, 0.535f, 5.7f), Quaternion.identity);
            Instantiate(lockedCharacter, new Vector3(3.00f, 0.535f, 5.7f), Quaternion.Euler(-90, -180, 0));
        }
        else if (PlayerPrefs.GetInt("character") == 2)
        {
            Instantiate(characterJelly[PlayerPrefs.GetInt("character") - 1], new Vector3(1.50f, 0.535f, 5.7f), Quaternion.identity);
            Instantiate(characterJelly[PlayerPrefs.GetInt("character")], new Vector3(3.00f, 0.535f, 5.7f), Quaternion.identity);
            Instantiate(lockedCharacter, new Vector3(4.50f, 0.535f, 5.7f), Quaternion.Euler(-90, -180, 0));
        }
        else if (PlayerPrefs.GetInt("character") == 3)
        {
            Instantiate(characterJelly[PlayerPrefs.GetInt("character") - 2], new Vector3(1.50f, 0.535f, 5.7f), Quaternion.identity);
            Instantiate(characterJelly[PlayerPrefs.GetInt("character") - 1], new Vector3(3.00f, 0.535f, 5.7f), Quaternion.identity);
            Instantiate(characterJelly[PlayerPrefs.GetInt("character")], new Vector3(4.50f, 0.535f, 5.7f), Quaternion.identity);
        }

        jelly = new List<GameObject>();

        CheckJellys();

        xPos = 0;
        jelly.Clear();//clearing the List to avoid doubling

        characters = GameObject.FindGameObjectsWithTag("jellyCube");
        foreach(GameObject jellyCube in characters)
        {
            jelly.Add(jellyCube);
        }


        // If no name matches, as when "chosenCharacter" was never saved, i ends at jelly.Count and
        // the loop below does not shift the row.
        for (i = 0; i < jelly.Count; i++)
        {
            if (jelly[i].name == PlayerPrefs.GetString("chosenCharacter"))//the name of the character gets saved in the player preference
            {
                break;
            }
        }

        //the following will move the connected jellies infront of the camera according to the selected jelly player 
        while (i < jelly.Count && jelly[i].transform.position.x != 0)
        {
            // Each pass moves the whole row 1.5 left until the chosen one's x equals 0; a
            // character at 3.0 takes two passes.
            for (int x = 0; x < jelly.Count; x++)
            {
                jelly[x].transform.position = new Vector3(jelly[x].transform.position.x - 1.50f, jelly[x].transform.position.y, jelly[x].transform.position.z);
            }
        }

    }

    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(ray,out hit))
            {
                // Only objects in jelly react, so the list must be rebuilt with CheckJellys after
                // anything is spawned.
                if(hit.collider != null && jelly.Contains(hit.collider.gameObject))
                {
                    // A purchase needs all four: the placeholder is centred, fewer than four
                    // unlocks are counted, and the saved coins cover gameManager.characterPrice
                    // (initialized to 100).
                    if(hit.collider.transform.position.x == 0 && hit.collider.name == "questionMark(Clone)" && PlayerPrefs.GetInt("character") <= 3 && PlayerPrefs.GetInt("totalCoins") >= gameManager.characterPrice)//unlocking new character
                    {
                        PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") - gameManager.characterPrice);
                        Camera.main.GetComponent<tapToPlay>().updateCoins();
                        PlayerPrefs.SetInt("character", PlayerPrefs.GetInt("character") + 1);
                        PlayerPrefs.Save();

                        // The new character takes the placeholder's spot and the placeholder moves
                        // 1.5 right: going from 1 to 2 puts characterJelly[2] at 0 and the
                        // question mark at 1.5.
                        Instantiate(characterJelly[PlayerPrefs.GetInt("character")], new Vector3(hit.collider.transform.position.x, 0.535f, 5.7f), Quaternion.identity);
                        hit.collider.transform.position = new Vector3(hit.collider.transform.position.x + 1.50f, hit.collider.transform.position.y, hit.collider.transform.position.z);
                        // Adds the new clone to jelly so it can be tapped and centred.
                        CheckJellys();
                    }
                    else//swap between characters
                    {
                        MoveJellys();
                    }
                }
            }
            else if (EventSystem.current.IsPointerOverGameObject())
            {
                Camera.main.GetComponent<tapToPlay>().startGame();
            }
        }

        // This runs every frame once three are unlocked, and Destroy takes effect at frame end, so
        // a later frame's CheckJellys drops the placeholder from the list.
        if (PlayerPrefs.GetInt("character") >= 3)//destroy the question mark if we unlocked the full content
        {
            Destroy(GameObject.Find("questionMark(Clone)"));
            CheckJellys();
        }

        foreach (GameObject jelly in jelly)
        {
            // Only the centred object sets the panels; startGame true means the placeholder is
            // centred, and tapToPlay.startGame then starts nothing.
            if (jelly.transform.position.x == 0)//the camara is focused on the middle position of the jelly(the main chosen jelly)
            {
                if (jelly.gameObject.name != "questionMark(Clone)")//if the charactes are already unlocked ---> tap to play appears
                {
                    startGame = false;
                    tapTopPlay.SetActive(true);
                    unlockCharacter.SetActive(false);
                }
                else//if the next character is still locked
                {
                    startGame = true;
                    tapTopPlay.SetActive(false);
                    unlockCharacter.SetActive(true);
                }
            }
        }
    }
   
    /// <summary>
    /// Rebuilds jelly from the scene tags, replacing its contents so repeated calls never duplicate
    /// entries.
    /// </summary>
    public void CheckJellys()
    {
        jelly.Clear();
        characters = GameObject.FindGameObjectsWithTag("jellyCube");
        foreach (GameObject jellyCube in characters)
        {
            jelly.Add(jellyCube);
        }
    }

    /// <summary>
    /// this function moves the jellies places in order according to the tapping position
    /// </summary>
    void MoveJellys()
    {
        // Viewport x runs from 0 to 1, so a tap right of centre shifts the row left by 1.5 and a
        // tap left of centre shifts it right; exactly 0.5 moves nothing.
        Vector3 rayPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);

        if (hit.collider.transform.position.x != 0)
        {
            if (rayPos.x > .5f)
            {
                xPos += -1.50f;
            }
            else if (rayPos.x < .5f)
            {
                xPos += 1.50f;
            }

            foreach (GameObject chara in jelly)
            {
                // Tapping the member at 1.5 on the right half moves every x down by 1.5, centring
                // it; y and z are reset to the row's fixed height and depth.
                chara.transform.position = new Vector3(chara.transform.position.x + xPos, 0.535f, 5.7f);
            }

            xPos = 0;
        }
        else if(hit.collider.transform.position.x == 0)//if the chosen character gets tapped on  opictions on this point :
        {
            // Tapping the centred member copies the current unlock count into "selectedCharacter".
            PlayerPrefs.SetInt("selectedCharacter", PlayerPrefs.GetInt("character"));
            PlayerPrefs.Save();
        }
    }
}
