using UnityEngine;

namespace HopIn
{
    /// <summary>
    /// The player's character: its skin, its hop animation, its reload on restart and the eye of
    /// the "MovedEye" character
    /// </summary>
    public class CharactersCtrl : MonoBehaviour
    {
        // QGameManager.Player is this object
        public GameObject player;
        // Eye of the "MovedEye" character, a child of the player
        public GameObject eye;

        private Vector3 eyeInitPos;

        void Awake()
        {
            eyeInitPos = eye.transform.localPosition;
        }

        void Start()
        {
            // Saved character
            string strCharacter = PlayerPrefs.GetString(QGameManager.instance.strSelectedCharacter);
            if (strCharacter != string.Empty) { SetCharacter(strCharacter); }
            else { eye.SetActive(false); }
        }

        /// <summary>
        /// Makes the character whose sprite has that name the player's and saves the choice
        /// </summary>
        public void SetCharacter(string name)
        {
            foreach (Sprite sprite in GetComponent<QMenuManager>().characterSprites)
            {
                if (sprite.name == name) { player.GetComponent<SpriteRenderer>().sprite = sprite; }
            }
            eye.SetActive(name.Contains("MovedEye"));
            PlayerPrefs.SetString(QGameManager.instance.strSelectedCharacter, name);
        }

        public void Hop()
        {
            player.GetComponent<Animator>().SetTrigger("Hop");
        }

        /// <summary>
        /// Player back to its start state, camera following it again
        /// </summary>
        public void MoveBallReload()
        {
            player.GetComponent<QMovePlayer>().SetUpInitProperties();
            QGameManager.instance.mainCamera.GetComponent<QMoveCamera>().enabled = true;
        }

        public void EyeSetUpInitProperties()
        {
            eye.SetActive(true);
            eye.transform.localPosition = eyeInitPos;
        }

        public void EyeInCenter()
        {
            eye.transform.localPosition = Vector3.zero;
        }

        public void EyeDeactive()
        {
            eye.SetActive(false);
        }
    }
}
