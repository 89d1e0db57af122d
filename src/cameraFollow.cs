/*
 * Eases the camera up toward yPos and picks the round's colour theme. Update adds 0.1 per frame
 * until newPos.y reaches yPos. JellyCube raises yPos by 2.6 per scored pod, and water stops the
 * movement by clearing cameraActive. The static count makes the first Start in a session use theme
 * 0 and later reloads a random theme.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraFollow : MonoBehaviour
{
    Text coinsText;
    Vector3 newPos;
    /// <summary>
    /// Static, so it keeps its value across scene reloads; only the first Start of the session sees
    /// 0.
    /// </summary>
    public static int count;
    public float yPos;
    public Material podMaterial;
    public Material jellyCubeMeterial;
    public int colorRandom;

    public bool cameraActive = true;
    void Start()
    {
        newPos = transform.position;
        yPos = 1.8f;
        // The integer Range excludes its upper bound, giving 0, 1 or 2, one per entry in
        // gameManager's three-colour arrays.
        colorRandom = Random.Range(0, 3);
        coinsText = GameObject.Find("coins").GetComponent<Text>();

        if (count == 0)
        {
            colorThePods(count);
            count++;
        } else
        {
            colorThePods(colorRandom);
        }
    }

    void Update()
    {
        if (cameraActive)
        {
            if (newPos.y < yPos)
            {
                // The step is not clamped, so y can pass yPos by under 0.1: at 4.35 with yPos 4.4
                // it moves to 4.45 and stops.
                newPos.y += .1f;
            }
            transform.position = newPos;
        } 
    }

    void colorThePods(int colorRandom)
    {
        // One index selects from every palette array, so the background, fog, cube and pod colours
        // always come from the same theme.
        Camera.main.backgroundColor = gameManager.cameraColor[colorRandom];
        RenderSettings.fogColor = gameManager.fogColor[colorRandom];
        // Setting colours on a Material changes every renderer sharing it, which recolours all
        // cubes and pods at once.
        jellyCubeMeterial.SetColor("_Color", gameManager.jellyCubeColor[colorRandom]);
        jellyCubeMeterial.SetColor("_RimColor", gameManager.jellyCubeColor[colorRandom]);
        jellyCubeMeterial.SetColor("_SColor", gameManager.jellyCubeColor[colorRandom]);
        jellyCubeMeterial.SetColor("_LColor", gameManager.jellyCubeColor[colorRandom]);

        podMaterial.SetColor("_Color", gameManager.podsColor[colorRandom]);
        podMaterial.SetColor("_RimColor", gameManager.podsColor[colorRandom]);

        // Themes 0 and 2 have near-white backgrounds, so the coin count is dark grey there and
        // white on theme 1's blue.
        if (colorRandom == 0 || colorRandom == 2){
            coinsText.color = new Color32(99, 99, 99, 255);
        }
        else{
            coinsText.color = new Color32(255, 255, 255, 255);
        }
          
    }
}
