/*
 * Drives the player character. Input makes it jump and tilt, and contacts and triggers decide
 * scoring and game over. Update calls Movement only while canPlay is set and the game is not over,
 * and the first tap releases the kinematic body. The AboveCircle and UnderCircle triggers form a
 * small state machine in BallFlyTo that awards points only for a full pass through a circle.
 * Results go out through static events, which QEventManager connects to the other scripts, and
 * through direct QAudioManager calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace HopIn
{
    /// <summary>
    /// Управление Player
    /// а) Математичская модель по switch/if
    /// b) Столкновения : OnCollisionEnter2D,OnTriggerEnter2D и распоряжается event 
    /// </summary>
    public class QMovePlayer : MonoBehaviour
    {

        // Delegates
        public delegate void GlobalGameAction(); // when game over 
        public delegate void GamePlayAction(); // во время игры - Sounds, Movemenst etc
        /// <summary>
        /// The signature matches QMenuManager.ShowScore(int, GameObject), which adds the points and
        /// counts an acorn when the object's name contains "Acorn".
        /// </summary>
        public delegate void MenuAction(int score, GameObject obj); // в меню - когда скин прыгнул в круг или собрал Acrons 

        /// <summary>
        /// Static events are shared by every player instance; each is checked for null before it is
        /// raised because it has no handlers until QEventManager.Start runs.
        /// </summary>
        public static event GamePlayAction OnLoopItems;
        public static event MenuAction OnScoreUp;
        public static event GlobalGameAction OnGameOver;
        public static event GamePlayAction OnHop;
        public static event GamePlayAction OnEyeInCircle;

        // Bool for movement
        enum Direction
        {
            None,
            Down,
            Up
        }
        Direction BallFlyTo;

        // jump physics values
        public float velocityX;
        public float velocityY;

        private Rigidbody2D rigidPlayer;
        private SpriteRenderer spriteRenPlayer;
        private SpriteRenderer spriteRenHurtsEff;
        private CircleCollider2D circleCollPlayer;
        private QGameManager gameManager;
        private Quaternion targetRotation;
        private Animator animHurtsEff;
        private Vector3 initPlayerPos;
        private bool canPlay;
        private float gravityInit;
        /// <summary>
        /// Counts jumps since the last reset; zero means the body is still kinematic and waiting
        /// for its first tap.
        /// </summary>
        private int tapCount;
        /// <summary>
        /// Set while the video reward element is pressed, through VideoRewardManager, so pressing
        /// it does not also make the player jump.
        /// </summary>
        private bool IsVideoBtnClick = false;
        public GameObject VideoReward;
     
   

    
        void Awake()
        {
            // Скин сохраняет свою позицию
            initPlayerPos = transform.position;
            rigidPlayer = GetComponent<Rigidbody2D>();
            spriteRenPlayer = GetComponent<SpriteRenderer>();
            circleCollPlayer = GetComponent<CircleCollider2D>();
            // Captured before GameOver sets gravity to zero, so the reset code can restore the
            // original value.
            gravityInit = rigidPlayer.gravityScale;
        }

        void Start()
        {
            VideoReward = GameObject.Find("PanelGamePLay").transform.Find("VideoReward").gameObject;

            gameManager = QGameManager.instance;
            spriteRenHurtsEff = gameManager.hurtsEffect.GetComponent<SpriteRenderer>();
            animHurtsEff = gameManager.hurtsEffect.GetComponent<Animator>();
            rigidPlayer = GetComponent<Rigidbody2D>();
            spriteRenPlayer = GetComponent<SpriteRenderer>();
            circleCollPlayer = GetComponent<CircleCollider2D>();
            spriteRenHurtsEff.enabled = false;
            animHurtsEff.SetBool("IsHurt", false);
            circleCollPlayer.enabled = true;
            spriteRenPlayer.enabled = true;      // Если игра перезагрузилась скин сразу должн.б. active
            rigidPlayer.isKinematic = true;
            rigidPlayer.gravityScale = gravityInit;
            BallFlyTo = Direction.None;
            canPlay = true;
            tapCount = 0;

            // for first looper item when game start always in the same position
            float playerPos = gameManager.mainCamera.transform.position.x - gameManager.Delta;
            // Placing the player at camera x minus Delta restores the starting offset; with the
            // camera at x 10 and Delta 3, the player goes to x 7 at its saved height.
            transform.position = new Vector3(playerPos, initPlayerPos.y, initPlayerPos.z);
            transform.rotation = Quaternion.Euler(Vector3.zero);
            targetRotation = Quaternion.Euler(Vector3.zero);

            SetUpInitProperties();
        }


        /// <summary>
        /// Сброс свойств скина в начальное состояние
        /// Также вызывается в Start()
        /// </summary>
        public void SetUpInitProperties()
        {
            // Relies on gameManager and the hurts-effect references filled in Start, so calling it
            // before Start has run hits null references.
            rigidPlayer = GetComponent<Rigidbody2D>();
            spriteRenPlayer = GetComponent<SpriteRenderer>();
            circleCollPlayer = GetComponent<CircleCollider2D>();
            spriteRenHurtsEff.enabled = false;
            animHurtsEff.SetBool("IsHurt", false);
            circleCollPlayer.enabled = true;
            spriteRenPlayer.enabled = true;      // Если игра перезагрузилась скин сразу должн.б. active
            rigidPlayer.isKinematic = true;
            rigidPlayer.gravityScale = gravityInit;
            BallFlyTo = Direction.None;
            canPlay = true;
            tapCount = 0;

            // for first looper item when game start always in the same position
            float playerPos = gameManager.mainCamera.transform.position.x - gameManager.Delta;
            transform.position = new Vector3(playerPos, initPlayerPos.y, initPlayerPos.z);
            transform.rotation = Quaternion.Euler(Vector3.zero);
            targetRotation = Quaternion.Euler(Vector3.zero);
        }

        public void UpdateIsVideoRewardTrue()
        {
            IsVideoBtnClick = true;
            
        }

        public void UpdateIsVideoRewardFalse()
        {
            IsVideoBtnClick = false;
        }

        void Update()
        {
            // Управление
            if (canPlay && !gameManager.IsGameOver)
            {
                // Key presses are checked first; a touch counts only in the frame its first touch
                // begins, so holding a finger down gives a single jump.
                if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.D))
                {  
                    if (!IsVideoBtnClick) { 
                        Movement();
                        
                    }
                }
                // touch version
                else if (Input.touchCount > 0 && !IsVideoBtnClick)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            Movement();
                        }
                }
                
            }
        }

        void LateUpdate()
        {
            if (!QGameManager.instance.IsGameOver)
            {
                gameManager.hurtsEffect.transform.position = transform.position;
            }
            // Rotation по оси Z
            if (!Mathf.Approximately(targetRotation.z, 0f))
            {
                // targetRotation.z is a quaternion component, zero only when there is no tilt, so
                // nothing rotates until the first jump; each frame the rotation covers 5 ×
                // deltaTime of the remaining way, about 8% at 60 fps.
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 5);
            }
        }

        /// <summary>
        /// Модель Jump + Rotation 
        /// </summary>
        private void Movement()
        {
            VideoReward.SetActive(false);
            if (tapCount == 0)
            {
                // Physics starts only on the first tap, and the tap-to-jump hint is hidden at the
                // same time.
                rigidPlayer.isKinematic = false;
                // Tap to Play выключен
                QMenuManager.instance.tapToJump.SetActive(false);
            }
            // Assigning the velocity outright replaces any fall speed, so every jump has the same
            // strength.
            rigidPlayer.velocity = new Vector2(velocityX, velocityY);
            // Rotation Model!
            float zRot = transform.eulerAngles.z - 34;
            // Each jump sets the target 34 degrees further clockwise from the current angle, and
            // LateUpdate eases toward it.
            targetRotation = Quaternion.Euler(0f, 0f, zRot);

            // Анимация прыжка
            if (OnHop != null) { OnHop(); }
            // Звук прыжка
            QAudioManager.instance.PlayHop();

            tapCount += 1;
        }


        void OnCollisionEnter2D(Collision2D coll)
        {
            // Exact name match; touching the lower part of a circle only plays a bounce sound.
            if (coll.collider.name == "СirclePartDown")
            {
                //Звук столкновения при прыжке
                QAudioManager.instance.PlayBounce();
            }
            // столкновения line'ой - GameOver
            else if (coll.collider.name.Contains("Line"))
            {
                GameOver();
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.name == "CameraEdge")
            {

                GameOver();
            }
            else if (other.name.Contains("LoopColliderItems"))
            {
                //Call loops events
                if (OnLoopItems != null)
                 { OnLoopItems(); }
            }
            else if (other.name.Contains("Acorn"))
            {
                // The acorn is deactivated first so it cannot be collected twice, then scored as 1
                // point.
                other.gameObject.SetActive(false);
                QAudioManager.instance.PlayAcornPickup();

                if (OnScoreUp != null) { OnScoreUp(1, other.gameObject); }
            }

            // Когда в окружности
            else if (other.name == "AboveCircle")
            {
                // Entering AboveCircle first sets Down, and reaching UnderCircle while Down scores
                // 2. Entering UnderCircle first sets Up, and reaching AboveCircle while Up scores
                // 3. Entering a zone again while already moving that way changes nothing.
                if (BallFlyTo == Direction.None)
                {
                    BallFlyTo = Direction.Down;
                }
                else if (BallFlyTo == Direction.Up)
                {
                    CircleCross(3, other.gameObject);
                }
            }
            else if (other.name == "UnderCircle")
            {
                if (BallFlyTo == Direction.None)
                {
                    BallFlyTo = Direction.Up;
                }
                else if (BallFlyTo == Direction.Down)
                {
                    CircleCross(2, other.gameObject);
                }
            }
        }

        /// <summary>
        /// Отвечает за переменные и поставил события когда игра заканчивается
        /// </summary>
        private void GameOver()
        {
            // IsGameOver stops input in Update and stops the hurts effect from following the
            // player in LateUpdate.
            gameManager.IsGameOver = true;
            canPlay = false;

            // игрок больеше не колизируется
            circleCollPlayer.enabled = false;

            // объект теряет возможность падать
            rigidPlayer.gravityScale = 0f;
            // Zero gravity on a kinematic body freezes the player where it died.
            rigidPlayer.isKinematic = true;

            spriteRenPlayer.enabled = false;

            spriteRenHurtsEff.enabled = true;
            animHurtsEff.SetBool("IsHurt", true);

            // Движение камеры остановить
            Camera.main.GetComponent<QMoveCamera>().enabled = false;

            // Звук game over
            QAudioManager.instance.PlayGameOver();

            // Handlers run in the order QEventManager added them: the game-over menu, the looper,
            // the camera shake, and for the eye character the eye deactivation.
            if (OnGameOver != null)
            { OnGameOver(); }
        }

        /// <summary>
        /// Начисление очков при прохождении круга
        /// </summary>
        /// <param name="scoresToAdd">Число очков чтоб добавить</param>        
        /// <param name="circleObj">Объект круга</param>
        private void CircleCross(int scoresToAdd, GameObject circleObj)
        {
            if (OnScoreUp != null) { OnScoreUp(scoresToAdd, circleObj); }

            // Has subscribers only when the selected character is the eye character, as set up in
            // QEventManager.AddEvent.
            if (OnEyeInCircle != null) { OnEyeInCircle(); }

            QAudioManager.instance.PlayInCircle();
            // The AboveCircle and UnderCircle triggers must be direct children of an object
            // carrying QCircle.
            QCircle circle = circleObj.transform.parent.gameObject.GetComponent<QCircle>();
            circle.Hide();
            circle.CirleColorChange();
            BallFlyTo = Direction.None;
            canPlay = true;
        }
    }
}
