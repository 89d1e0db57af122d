/*
 * Connects gameplay events to the handlers that react to them. Awake caches sibling components
 * plus the camera and player scripts reached through QGameManager, whose mainCamera and Player
 * must already be set when this Awake runs. Start subscribes the looping, scoring, hop, game-over
 * and restart handlers to the static events of QMovePlayer and QMenuManager, and AddEvent adds
 * three more for the eye character. OnDisable removes all of them. The events are static and
 * outlive this component, so removing the handlers keeps a reloaded scene from calling handlers on
 * destroyed objects.
 */
using UnityEngine;

namespace HopIn
{
    /// <summary>
    /// Управляет событиями,используются делегаты и inv-order функции
    /// </summary>
    public class QEventManager : MonoBehaviour
    {
        #region ReferencedClasses_____________________________________________________
        Looper looper;
        QMenuManager menuManager;
        QGameManager gameManager;
        QMovePlayer moveBall;
        QMoveCamera moveCamera;
        CharactersCtrl charCtrl;
        QAudioManager audioManager;
        #endregion

        void Awake()
        {
            looper = GetComponent<Looper>();
            menuManager = GetComponent<QMenuManager>();

            gameManager = GetComponent<QGameManager>();
            audioManager = GetComponent<QAudioManager>();

            moveCamera = gameManager.mainCamera.GetComponent<QMoveCamera>();
            moveBall = gameManager.Player.GetComponent<QMovePlayer>();
            charCtrl = GetComponent<CharactersCtrl>();


        }
        void Start()
        {
            // Перемещение объектов цикла
            QMovePlayer.OnLoopItems += looper.NewLoopObjPos;
            // По приобретению очков
            QMovePlayer.OnScoreUp += menuManager.ShowScore;
            // Установка условия игры в состояние окончена 
            QMovePlayer.OnGameOver += menuManager.ShowGameOverMenu;  //for menu
            // Multicast handlers run in subscription order, so on game over the menu panel is
            // shown before the looper and the camera shake react.
            QMovePlayer.OnGameOver += looper.GameOver;
            // Тряска камеры
            QMovePlayer.OnGameOver += moveCamera.ShakeCamera;

            // Добавляется для воспроизведения анимации шага/ прыжка
            QMovePlayer.OnHop += charCtrl.Hop;

            // OnRestart is raised by QMenuManager.BtnPlay; these three handlers reset the
            // character, the looped objects and the player audio for a new round.
            QMenuManager.OnRestart += charCtrl.MoveBallReload;

            // Возвращает объекты в начальные позиции
            QMenuManager.OnRestart += looper.GameObjInitPos;
            QMenuManager.OnRestart += audioManager.ReloadPlayerAudio;

            AddEvent();
        }


        // Добавление/удаление методов-событий
        /// <summary>
        /// Вызывается в начале Start()
        /// </summary>
        public void AddEvent()
        {
            // The eye handlers are attached only when the stored selected-character value contains
            // "MovedEye", so other characters never receive eye callbacks.
            if (PlayerPrefs.GetString(gameManager.strSelectedCharacter).Contains("MovedEye"))
            {
                QMovePlayer.OnGameOver += charCtrl.EyeDeactive;
                // При нахождении глаза в центре круга(событие в QMovePlayer.cs)
                QMovePlayer.OnEyeInCircle += charCtrl.EyeInCenter;
                //Подготовка движения глаза
                QMenuManager.OnRestart += charCtrl.EyeSetUpInitProperties;
            }
        }
        /// <summary>
        /// Вызывается по OnDisable()
        /// </summary>
        public void RemoveEvent()
        {
            // Removing a delegate that was never added has no effect in C#, so this works whether
            // or not AddEvent attached the eye handlers; QMenuManager also calls it when a
            // character other than Char1 is picked.
            QMovePlayer.OnGameOver -= charCtrl.EyeDeactive;
            QMovePlayer.OnEyeInCircle -= charCtrl.EyeInCenter;
            QMenuManager.OnRestart -= charCtrl.EyeSetUpInitProperties;
            Debug.Log("++++++++++++");
        }

        void OnDisable()
        {
            QMovePlayer.OnLoopItems -= looper.NewLoopObjPos;
            QMovePlayer.OnScoreUp -= menuManager.ShowScore;
            QMovePlayer.OnHop -= charCtrl.Hop;
            QMovePlayer.OnGameOver -= menuManager.ShowGameOverMenu;
            QMovePlayer.OnGameOver -= looper.GameOver;
            QMovePlayer.OnGameOver -= moveCamera.ShakeCamera;
            QMenuManager.OnRestart -= charCtrl.MoveBallReload;
            QMenuManager.OnRestart -= looper.GameObjInitPos;
            QMenuManager.OnRestart -= audioManager.ReloadPlayerAudio;


            // Удаляет методы в RemoveEvent()
            RemoveEvent();

        }



    }
}
