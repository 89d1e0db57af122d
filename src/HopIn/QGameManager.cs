/*
 * Holds the state the other scripts share: the PlayerPrefs key names, the player and camera
 * references, score, acorn count, the camera-to-player offset and the game-over flag. Other
 * scripts reach it through the static instance set in Awake, which also reads the player from
 * CharactersCtrl and the stored acorn count. Start sets the frame rate and measures the offset
 * once the scene is in place.
 */
using System.Collections.Generic;
using UnityEngine;
namespace HopIn
{
    public class QGameManager : MonoBehaviour
    {
        #region Свойства_____________________________________________________
        public GameObject mainCamera;
        public GameObject hurtsEffect;
        public Color32 generalColor;

        public readonly string strIsToTransparent = "IsToTransparent";
        public readonly string strIsScaleDown = "IsScaleDown";
        public readonly string strBestScore = "BestScore";
        public readonly string strIsSoundOn = "IsSoundOn";
        public readonly string strSessionCount = "SessionCount";
        public readonly string strAcorn = "acorns";
        public readonly string strSelectedCharacter = "SelectedCharacter";
        /// <summary>
        /// Used as a prefix joined to a character sprite name, giving one stored flag per
        /// character.
        /// </summary>
        public readonly string strIsEarned = "IsEarned";


        #endregion
        #region Члены_____________________________________________________
        public List<string> CharactersEarned { get; set; }
        public GameObject ClassKeeper { get; private set; }
        public CharactersCtrl CharacterCtrlSc { get; private set; }
        public GameObject Player { get; set; }
        public int Score { get; set; }
        public int AcornQty { get; set; }
        public float Delta { get; set; }
        public float LineWidth { get; set; }
        public Color32 HurtRaysColor { get; set; }
        public bool IsGameOver { get; set; }
        // static because other components want reference only to instance
        public static QGameManager instance = null;
        #endregion

        void Awake()
        {
            // The first instance wins; a later one leaves instance pointing at the earlier object.
            if (instance == null) { instance = this; }
            Score = 0;
            ClassKeeper = gameObject;
            CharacterCtrlSc = GetComponent<CharactersCtrl>();
            Player = CharacterCtrlSc.player;

            CharactersEarned = new List<string>();
            AcornQty = PlayerPrefs.GetInt(strAcorn);

 
            // PlayerPrefs.GetInt returns 0 for a missing key, so this block runs on first launch:
            // it stores 1 and turns sound on, and once the stored count is 1 the block is skipped.
            if (PlayerPrefs.GetInt(strSessionCount) == 0)
            {
                PlayerPrefs.SetInt(strSessionCount, PlayerPrefs.GetInt(strSessionCount)+1);
                PlayerPrefsX.SetBool(strIsSoundOn, true);
            }
        }
        void Start()
        {
            Application.targetFrameRate = 60;
            IsGameOver = false;
            // Delta is the horizontal gap the camera keeps from the player; with the camera at x 5
            // and the player at x 2 it is 3, and QMoveCamera then places the camera at player x +
            // 3.
            Delta = mainCamera.transform.position.x - Player.transform.position.x;
            
        }
    }
}
