using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
namespace HopIn
{
    /// <summary>
    /// Управляет основным  меню игры : главное меню, сообщение об окончании игры, интерфейс игры
    /// </summary>
    public class QMenuManager : MonoBehaviour
    {

        #region Свойства_____________________________________________________
        public GameObject panelGamePlay;
        public GameObject panelEnd;
        public GameObject panelCharacters;
        public GameObject tapToJump;
        public GameObject imgBestScore;
        public GameObject score;
        public GameObject acornQty;
        public GameObject acornQtyEnd;
        public GameObject bestScoreEnd;
        public GameObject bestScoreGame;
        public GameObject plusAcornsVideoAd;
        public GameObject addedAcorns;
        public GameObject btnVideoAdd;
        public GameObject iconSound;
        public GameObject btnNewCharacter;
        public Sprite iconSoundOn;
        public Sprite iconSoundOff;
        public List<Sprite> characterSprites = new List<Sprite>();

        private Image imgNewCharacter;
        private Image imgSound;
        private Text txtScore;
        private Text txtAcornQty;
        private Text txtAcornQtyEnd;
        private Text txtBestScoreEnd;
        private Text txtBestScoreGame;
        private Text txtPlusAcorns;
        private Text txtAddedAcorns;
        private QGameManager gameManager;
        private Animator animBestScoreEnd;
        public int priceForOneCharacter = 100;
        private int lastBestScore;
        private int bestScoreTimesHit;
        private int gamesCount;
        private Color32 colorBestScoreEnd;
        private List<int> acornsAfterVideoAd = new List<int>();
        private CharactersCtrl characterCtrl;
        private List<GameObject> childPanelChar = new List<GameObject>();
        private readonly string strBestScoreAnim = "IsNewBest";
        #endregion

        #region Члены_____________________________________________________
        /// Хранит глобал. точку общения с классом(Singlton pattern)
        public static QMenuManager instance = null;
        /// <summary>
        /// Добавленный очки при нахождении точки в круге
        /// </summary>
        public int AcornsToAdd { get; private set; }
        #endregion

        // Delegate
        public delegate void Action();
        // when character drops or player restart the game QMovePlayer.cs и Menu manager.cs
        public static event Action OnRestart;
        //Referens to Service.cs
        public Service service;
        public GameObject VideoReward;
        public GameObject VideoRewardShop;
        public GameObject VideoRewardEnd;

        // Создание объектов игры
        void Awake()
        {
            // Singlton pattern
            if (instance == null) { instance = this; }
            //объекты UI присвойть компонент UI Text
            txtScore = score.GetComponent<Text>();
            txtAcornQty = acornQty.GetComponent<Text>();
            txtAcornQtyEnd = acornQtyEnd.GetComponent<Text>();
            txtBestScoreEnd = bestScoreEnd.GetComponent<Text>();
            txtBestScoreGame = bestScoreGame.GetComponent<Text>();
            txtAddedAcorns = addedAcorns.GetComponent<Text>();
            imgNewCharacter = btnNewCharacter.GetComponent<Image>();
            if (iconSound != null) { imgSound = iconSound.GetComponent<Image>(); }
            animBestScoreEnd = bestScoreEnd.GetComponent<Animator>();
            // запись цвета
            colorBestScoreEnd = txtBestScoreEnd.color;
            // Alpha is forced to 255, so restoring this colour after the animator is disabled
            // always gives opaque text.
            colorBestScoreEnd = new Color32(colorBestScoreEnd.r, colorBestScoreEnd.g, colorBestScoreEnd.b, 255);

            // Добавление скинов в панель выбора скинов
            characterCtrl = GetComponent<CharactersCtrl>();
            // Child order matters: slot i is paired with characterSprites[i] in
            // ShowUnlockCharacter, and only children whose name contains "Char" are counted.
            foreach (RectTransform child in panelCharacters.GetComponent<RectTransform>().transform)
            {
                if (child.name.Contains("Char"))
                {
                    childPanelChar.Add(child.gameObject);
                }
            }
            acornsAfterVideoAd.Add(20);
            acornsAfterVideoAd.Add(25);
            acornsAfterVideoAd.Add(30);
            acornsAfterVideoAd.Add(35);
            acornsAfterVideoAd.Add(40);
            acornsAfterVideoAd.Add(45);

        }

        void Start()
        {
            // A VideoAppear value of 1 shows all three reward-video buttons. Any other value hides
            // them.
            if (GlobalValue.VideoAppear == 1)
            {
                Debug.Log("video+++++++");
                VideoReward.SetActive(true);
                VideoRewardShop.SetActive(true);
                VideoRewardEnd.SetActive(true);
            }
            else
            {
                Debug.Log("video_______");
                VideoReward.SetActive(false);
                VideoRewardShop.SetActive(false);
                VideoRewardEnd.SetActive(false);
            }
            // Global point to  gameManager in this class
            gameManager = QGameManager.instance;
            // Текущее значение показывает сколько раз вновь установлена точка лучще очкова
            bestScoreTimesHit = 0;
            // сколько раз кнопка play нажимается после конца игры
            gamesCount = 0;
            // изначально неактивно
            imgBestScore.SetActive(false);
            //Tap to play активна по умолчанию
            tapToJump.SetActive(true);
            //снимок LastBestScore
            lastBestScore = PlayerPrefs.GetInt(gameManager.strBestScore);
            //лучще очков
            txtBestScoreGame.text = "最高分:"+lastBestScore;

            // The parameterless overload only refreshes the score and acorn text. It adds nothing.
            ShowScore();

            // Показ GameStart menu
            PanelsActivity(true, false, false);
        }


        public void OnVideoRewardBtnClick()
        {
            // Arguments are passed to Service unchanged. CallBackOnVideoIsRewardBtnClick is the
            // follow-up after the reward.
            service.CallVideo(2,2);
        }

        public void CallBackOnVideoIsRewardBtnClick()
        {
            // Проверка возможности покупки скина
            Check4NewCharacter();
            // Runs after the unlock check, so characters that were just unlocked already show in
            // the panel.
            ShowUnlockCharacter();
        }


        /// <summary>
        /// Кнопка play панели GамesTart
        /// </summary>
        public void BtnPlay()
        {/// Показ панели начала игры
            // Starts a new round without reloading the scene. OnReStartPlay does the full reload
            // instead.
            PanelsActivity(true, false, false);
            tapToJump.SetActive(true);
            // Вернуть to start state. "Точка лучше очкова" не мигает
            animBestScoreEnd.SetBool(strBestScoreAnim, false);
            animBestScoreEnd.enabled = true;

            // обнулите очки
            gameManager.Score = 0;
            // next statements are self explanatory 
            txtScore.text = string.Empty + gameManager.Score;
            imgBestScore.SetActive(false);
            bestScoreGame.SetActive(true);
            txtBestScoreGame.text = "最高分: " + PlayerPrefs.GetInt(gameManager.strBestScore);
            bestScoreTimesHit = 0;

            ShowScore();

            // fresh start for skin (Character drop state and other thing s that can be wrong after game over)
            if (OnRestart != null) { OnRestart(); }
                
            // Cleared only after the OnRestart handlers have run, so jump input stays blocked
            // while objects are reset.
            gameManager.IsGameOver = false;
        }

        // Как BtnPlay(), но перезагружает сцену
        public void OnReStartPlay()
        {
            // The scene must be in the build under the exact name "HopIn".
            SceneManager.LoadScene("HopIn");
        }

        /// <summary>
        /// Звук - не звук
        /// </summary>
        public void BtnSound()
        {
            // Soud state: PlayerPrefsX, QAudioManager
            if (PlayerPrefsX.GetBool(gameManager.strIsSoundOn))
            {
                // The icon is chosen from the state before the toggle: sound on shows the off
                // icon, then SoundCtrl flips the stored state.
                imgSound.sprite = iconSoundOff;
            }
            else
            {
                imgSound.sprite = iconSoundOn;
            }
            // SoundCtrl - false or true
            QAudioManager.instance.SoundCtrl();
        }
        /// <summary>
        /// Открыть страницу разработчика
        /// </summary>
        public void BtnFavorite()
        {
            Application.OpenURL("https://studio.example/");
        }

        /// <summary>
        /// Кнопка видео реклама в CharacterPanel
        /// </summary>
        public void BtnVideoAd()
        {
            OnVideoRewardBtnClick();
        }

        /// <summary>
        /// После просмотра видео - обновить acorns и проверить новый скин
        /// </summary>
        public void AfterVideoAd()
        {
            // Shows acorns against the price of one character, for example 40/100.
            txtAcornQtyEnd.text = PlayerPrefs.GetInt(gameManager.strAcorn) + "/"+ priceForOneCharacter;

            // Проверка возможности покупки скина
            Check4NewCharacter();

            // Игрок получит свои очки только в случае если сразу не была открыта новое скин
            if (!btnNewCharacter.activeInHierarchy)
            {
                print("After AcornsToAdd-> " + AcornsToAdd);
                txtAddedAcorns.text = "+" + AcornsToAdd;
            }
        }
    




        /// <summary>
        /// Кнопка-багажник выбора скина в Start menu
        /// </summary>
        public void BtnCharacterChoose()
        {
            PanelsActivity(false, false, true);
            ShowUnlockCharacter();
        }

        // Показ доступных персонажей
        public void ShowUnlockCharacter()
        {
            for (int i = 0; i < childPanelChar.Count; i++)
            {
                // Персонаж открыт или нет
                if (PlayerPrefsX.GetBool(gameManager.strIsEarned + characterSprites[i].name))
                {
                    childPanelChar[i].transform.GetChild(0).gameObject.SetActive(false);
                    // показ персонажа в панели выбора
                    Image img = childPanelChar[i].GetComponent<Image>();
                    img.color = Color.white;
                    img.sprite = characterSprites[i];
                }
            }
        }



        /// <summary>
        /// Выбор другого персонажа
        /// Активация и сброс
        /// </summary>
        /// <param name="obj">Выбираемый объект</param>
        public void BtnInCharacterPanel(GameObject obj)
        {

            // The sprite name doubles as the character id. Locked slots show a sprite whose name
            // contains "Btn", and selecting one does nothing.
            string strCharacterName = obj.GetComponent<Image>().sprite.name;

            // когда выбран скин с не открытых - никаких действий
            if (!strCharacterName.Contains("Btn"))
            {
                characterCtrl.SetCharacter(strCharacterName);
                PanelsActivity(false, true, false);
            }

            // Choosing any slot except Char1 unsubscribes the eye handlers, even when the slot is
            // locked.
            if (obj.name != "Char1") { GetComponent<QEventManager>().RemoveEvent(); }
        }



        /// <summary>
        /// Выбор нового открытого персонажа
        /// </summary>
        public void BtnNewCharacterSelect()
        {
            characterCtrl.SetCharacter(imgNewCharacter.sprite.name);
            // BtnPlay runs after a 0.1 second delay through a coroutine, not in the same frame.
            StartCoroutine(WaitAndBtnPlay(0.1f));
        }


        IEnumerator WaitAndBtnPlay(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            BtnPlay();
        }






        public void BtnClose()
        {
            print("Cross");
            PanelsActivity(false, true, false);
        }

        /// <summary>
        /// Task: Показать очки и числа приобретенные Персонажем
        /// </summary>
        /// <param name="addedScore">очки</param>
        /// <param name="obj">Объект, давший очки</param>
        public void ShowScore(int addedScore, GameObject obj)
        {
            gameManager.Score += addedScore;
            txtScore.text = string.Empty + gameManager.Score;

            // если результат больше лучшего результата
            if (gameManager.Score > PlayerPrefs.GetInt(gameManager.strBestScore))
            {
                // A coroutine starts on every scoring event above the stored best. Each one writes
                // the current score 0.4 s later, and only the first one plays the record sound.
                StartCoroutine(WaitAndShowNewRecord(0.4f));
            }

            // An acorn adds its points to the score and also adds 1 to the stored acorn count.
            if (obj.name.Contains("Acorn"))
            {
                PlayerPrefs.SetInt(gameManager.strAcorn, PlayerPrefs.GetInt(gameManager.strAcorn) + 1);
                txtAcornQty.text = string.Empty + PlayerPrefs.GetInt(gameManager.strAcorn);
            }
        }

        IEnumerator WaitAndShowNewRecord(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            bestScoreTimesHit++;
            PlayerPrefs.SetInt(gameManager.strBestScore, gameManager.Score);
            imgBestScore.SetActive(true);
            // Song только тогда когда бестскор достгнут
            if (bestScoreTimesHit == 1) { QAudioManager.instance.NewRecord(); }
            bestScoreGame.SetActive(false);
        }

        /// <summary>
        /// Очки Показать Только вначале GamePlay
        /// </summary>
        public void ShowScore()
        {
            txtScore.text = string.Empty + gameManager.Score;
            txtAcornQty.text = string.Empty + PlayerPrefs.GetInt(gameManager.strAcorn);
        }

        // Показ accorns in EndMenuPanel
        public void UpdatextAcornQty()
        {
            txtAcornQty.text = string.Empty + PlayerPrefs.GetInt(gameManager.strAcorn);
            txtAcornQtyEnd.text = PlayerPrefs.GetInt(gameManager.strAcorn) + "/" + priceForOneCharacter;
        }

        /// <summary>
        /// Окончание игры - показ панели с лучщих очках - теперешний 
        /// </summary>
        public void ShowGameOverMenu()
        {
            // Ads are requested only outside the editor.
            if (!Service.UnityEditor) { service.CallShowAds(); }
            gamesCount++;
            PanelsActivity(false, true, false);
            txtBestScoreEnd.text = "最高分: " + PlayerPrefs.GetInt(gameManager.strBestScore);
            txtAcornQtyEnd.text = PlayerPrefs.GetInt(gameManager.strAcorn) + "/" + priceForOneCharacter;


            int chances = Random.Range(1,4);

            // Точка лучще очкова - анимация как в BtnPlay(), если меньще то last best score
            if (lastBestScore < PlayerPrefs.GetInt(gameManager.strBestScore))
            {
                animBestScoreEnd.SetBool(strBestScoreAnim, true);
                lastBestScore = PlayerPrefs.GetInt(gameManager.strBestScore);
            }
            else if (lastBestScore >= PlayerPrefs.GetInt(gameManager.strBestScore))
            {
                animBestScoreEnd.enabled = false;
                txtBestScoreEnd.color = colorBestScoreEnd;
            }
            //Check if earned приобретен
            Check4NewCharacter();
        }

        // Find доступный скин  и откорыть - если возможно
        private void Check4NewCharacter()
        {
            // Starts at 1 because the first character is treated as already earned. Acorns are
            // reread on each pass, so for example 230 acorns unlock two locked characters and
            // leave 30.
            int newCharactersEarned = 0;
            // начати с 1 потому что первый been already  earned
            for (int i = 1; i < characterSprites.Count; i++)
            {
                // если acorns достаточно, если скин ещще не установлен - установить "is earned"
                if (PlayerPrefs.GetInt(gameManager.strAcorn) >= priceForOneCharacter && !PlayerPrefsX.GetBool(gameManager.strIsEarned + characterSprites[i].name))
                {
                    newCharactersEarned++;
                    PlayerPrefsX.SetBool(gameManager.strIsEarned + characterSprites[i].name, true);
                    PlayerPrefs.SetInt(gameManager.strAcorn, PlayerPrefs.GetInt(gameManager.strAcorn) - priceForOneCharacter);
                }
            }
        }



        /// <summary>
        /// Активация/Выключение панелей
        /// </summary>
        /// <param name="gamePlay">Игра: панель активности</param>
        /// <param name="isPanelEndOn">Конечная панелт: активность</param>
        /// <param name="characters">Панель выбора скина: активность</param>
        private void PanelsActivity(bool gamePlay, bool isPanelEndOn, bool characters)
        {
            // Exactly the given panels are active afterwards. Each call sets all three.
            panelGamePlay.SetActive(gamePlay);
            panelEnd.SetActive(isPanelEndOn);
            panelCharacters.SetActive(characters);
        }
    }
}
