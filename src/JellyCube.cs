/*
 * Runs the player cube during a round. A click while jumpActive is set launches every
 * "springs"-tagged body upward. Landing on a pod stops them and re-arms the jump. A first landing
 * on a "podColl" pod scores a point, raises the camera target and spawns the next pod and maybe a
 * coin. The score is saved to PlayerPrefs "score", which tapToPlay reads at game over, and coin
 * triggers add to "totalCoins".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class JellyCube : MonoBehaviour
{
    public bool jumpActive;
    public bool mainMenuState;//ekranın ana menuye girip girmediginin kontrolü

    public GameObject[] springs;

    public GameObject jumpParticle;
    public GameObject collParticle;

    public Text scoreText;

    int score;

    Vector3 characterPos;//oyundaki objenin pozisyonu
    void Start()
    {
        mainMenuState = true;
        jumpActive = true;

        Camera.main.GetComponent<tapToPlay>().updateCoins();//the coins on the top

        // Resetting here keeps a previous round's score from appearing on the game-over panel if
        // this round scores nothing.
        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.Save();
    }
    void Update()
    {
        characterPos = transform.position;
        // The spring array is re-queried every frame, so OnCollisionEnter stops whichever bodies
        // the last frame found; tapToPlay nulls it at start and this line refills it.
        springs = GameObject.FindGameObjectsWithTag("springs");

        if (jumpActive)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Cleared before the launch, so further clicks are ignored until a landing sets it
                // again.
                jumpActive = false;

                foreach (GameObject spring in springs)
                {
                    // Velocity is overwritten rather than added, so every jump has the same speed,
                    // gameManager.characterJumpForce, initialized to 17.
                    spring.GetComponent<Rigidbody>().velocity = new Vector3(0, gameManager.characterJumpForce, 0);
                }

                GameObject.Find("water").GetComponent<water>().playSounds(0);
                StartCoroutine(spawnJumpParticle());
            }
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "podColl")
        {
            scoreText = GameObject.Find("score").GetComponent<Text>();//the score at the top

            jumpActive = true;
            foreach (GameObject spring in springs)
            {
                spring.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            // A step of 2.6 matches the vertical gap spawnObjects puts between pods.
            Camera.main.GetComponent<cameraFollow>().yPos += 2.6f;
            // Retagging makes a second landing on this pod take the else branch, so a pod scores
            // once.
            coll.gameObject.tag = "oldPodColl";
            Camera.main.GetComponent<spawnObjects>().spawnPodsDelay();
            Camera.main.GetComponent<spawnObjects>().spawCoin();

            score += 1;
            scoreText.text = score.ToString();
            PlayerPrefs.SetInt("score", score);
            PlayerPrefs.Save();

            GameObject.Find("water").GetComponent<water>().playSounds(1);
            Instantiate(collParticle, characterPos, Quaternion.Euler(270, 0, 0));
        }else if (coll.gameObject.name == "StartPod" || coll.gameObject.tag == "oldPodColl")
        {
            jumpActive = true;
            foreach (GameObject spring in springs)
            {
                spring.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            GameObject.Find("water").GetComponent<water>().playSounds(1);
            Instantiate(collParticle, characterPos, Quaternion.Euler(270, 0, 0));
        }
    }

    void OnTriggerEnter(Collider trig)
    {
        if(trig.gameObject.tag == "coin")
        {
            // Adds gameManager.coinsCount (initialized to 10) per coin; a missing key reads as 0.
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + gameManager.coinsCount);
            PlayerPrefs.Save();
            Destroy(trig.gameObject);
            Camera.main.GetComponent<tapToPlay>().updateCoins();//the coins on the top
            GameObject.Find("water").GetComponent<water>().playSounds(2);
        }
    }

    IEnumerator spawnJumpParticle()
    {
        yield return new WaitForSeconds(.1f);
        // characterPos is refreshed every Update, so the particle appears 1.2 above the position
        // from the last frame before the 0.1 s delay ends.
        Instantiate(jumpParticle, new Vector3(characterPos.x,characterPos.y + 1.2f, characterPos.z), Quaternion.Euler(90, 0, 0));
    }
}
