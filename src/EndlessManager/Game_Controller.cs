using UnityEngine;
using UnityEngine.UI;

namespace EndlessManager
{
    /// <summary>
    /// The JumpDown game's controller: shows the stored "COINS"
    /// </summary>
    public class Game_Controller : MonoBehaviour
    {
        public Text coinsText;

        void Start()
        {
            UpdateCoinsText();
        }

        public void UpdateCoinsText()
        {
            coinsText.text = PlayerPrefs.GetInt("COINS").ToString();
        }
    }
}
