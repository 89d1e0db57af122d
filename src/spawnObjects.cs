using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns pods 2.6 above the last one, a wall segment 15 higher after every three pods, and
/// occasionally a coin.
/// </summary>
public class spawnObjects : MonoBehaviour
{
    public GameObject walls;
    public GameObject pod1;
    public GameObject pod2;
    public GameObject lastPod;//the pod the jelly currently jumps on
    public GameObject lastWalls;
    public GameObject coin;//the coin which will be spawned

    int podCount;
    int podsRandom;//to spawn the pods with random probability
    void Start()
    {
        podCount = 0;

    }

    void Update()
    {
        if(podCount >= 3)
        {
            lastWalls = Instantiate(walls, new Vector3(0, lastWalls.transform.position.y + 15, 6.7f), Quaternion.identity);
            podCount = 0;
        }
    }

    //random and optional spawning of the coins
    public void spawCoin()
    {
        // Random.Range(0, 11) gives 0 to 10, so a coin appears on about 1 in 11 landings.
        if (Random.Range(0, 11) == 5)//the probability is equals the number 5 ---> we increase or we decrease it in case we want more or less coins
        {
            Instantiate(coin, new Vector3(0, lastPod.transform.position.y + 8.3f, 5.8f), Quaternion.Euler(-90, 0, 0));
        }
    }

    public void spawnPodsDelay()
    {
        StartCoroutine(spawnPods());
    }

    IEnumerator spawnPods()//we use this to spawna  pod with a small delay
    {
        // The 0.7 s delay comes before the next pod is placed relative to lastPod.
        yield return new WaitForSeconds(.7f);

        podsRandom = Random.Range(0, 5);//the probability of the second pod(pod2) to spawn is 1/5

        // Only 4 out of 0 to 4 chooses pod2, so it spawns with probability 1/5.
        if (podsRandom >= 4)
        {
            lastPod = Instantiate(pod2, new Vector3(0, lastPod.transform.position.y + 2.6f, 5.8f), Quaternion.Euler(0, 0, 0));//second pod has different speed then the first pod
            lastPod.GetComponent<Animator>().speed = gameManager.pod2AnimationSpeed[Random.Range(0, 4)];//the speed of the animation will be randomly and rapidly changed

            podCount += 1;
        }
        else
        {
            lastPod = Instantiate(pod1, new Vector3(0, lastPod.transform.position.y + 2.6f, 5.8f), Quaternion.identity);//first pod has different speed then the second pod
            lastPod.GetComponent<Animator>().speed = gameManager.pod1AnimationSpeed[Random.Range(0, 3)];//the speed of the animation will be randomly and rapidly changed

            podCount += 1;
        }
    }
}
