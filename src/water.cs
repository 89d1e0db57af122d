using UnityEngine;

public class water : MonoBehaviour
{
    public GameObject jellyCube;
    public GameObject mainCamera;
    public GameObject deadParticles;
    public GameObject gameOverMenu;

    public AudioClip[] sounds;

    Vector3 jellyCubePos;

    bool waterUp = true;

    public Service service;

    void Start()
    {
    }

    void Update()
    {
        if (waterUp)
        {
            if (jellyCube.transform.position.y - transform.position.y > 2.5f)//the water speed depends on the distance between the water and the player
            {
                gameManager.waterSpeed = 250 * Time.deltaTime;
            }else
            {
                gameManager.waterSpeed = 1.25f;
            }

            GetComponent<Rigidbody>().velocity = new Vector3(0, gameManager.waterSpeed, 0);
        }else
        {
            GetComponent<Rigidbody>().isKinematic = true;//speed of the water is 0
        }

    }

    //water colision with the player
    void OnCollisionEnter(Collision coll)
    {
        Debug.Log("++++++++++++++");
        if (coll.gameObject.tag == "jellyCube")//if the player collides with the water --It's over , the pplayer dead
        {
            // Particles go at x 0 and z 5.58, using only the character's height.
            jellyCubePos = new Vector3(0f,jellyCube.transform.position.y,5.58f);
            
            waterUp = false;
            mainCamera.GetComponent<cameraFollow>().cameraActive = false;
            jellyCube.GetComponent<JellyCube>().enabled = false;

            Destroy(coll.gameObject);
            Instantiate(deadParticles, jellyCubePos, Quaternion.Euler(270, 0, 0));
            Camera.main.GetComponent<tapToPlay>().gameOver = true;//player died
            GetComponent<AudioSource>().PlayOneShot(sounds[3]);//play a sound 

            // Ads are requested only outside the editor.
            if (!Service.UnityEditor)
            {
                service.CallShowAds();
            }
        }

    }

    /// <summary>
    /// Indices 0 jump, 1 landing, 2 coin, 3 death; the array needs at least four clips.
    /// </summary>
    public void playSounds(int x)//sounds of the jellly
    {
        GetComponent<AudioSource>().PlayOneShot(sounds[x]);
    }
}
