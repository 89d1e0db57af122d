/*
 * Builds every scene by code: Register maps each scene name to a builder, and EngineHost runs that
 * builder when the scene loads. Each builder calls MainCamera, which resets the UI layout counter
 * and makes the Main Camera with its Service and a fresh Canvas, kept in the shared canvas field.
 * The builder then adds the scene's managers, fills their fields and wires buttons to their
 * methods. Ui places each UI object in a grid by that counter, so the order of the Ui, Label and
 * Btn calls decides where each one lands.
 */
using System;
using System.Collections.Generic;
using EndlessManager;
using HopIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene the scripts load, in build order, from what the scripts look up: object
/// names, tags, children, the fields a scene file would fill, and buttons wired to the methods
/// their names point at. Art is blank: unnamed sprites, empty clips, plain materials. UI objects
/// are laid out on the screen from its top left, so that each can be tapped.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene loaded when the program gets no scene name; it is also the first one registered.
    /// </summary>
    public const string First = "Loading";
    /// <summary>
    /// Set on the first Register call, so a second call returns without registering any name again.
    /// </summary>
    static bool registered;
    /// <summary>
    /// Counts the UI objects placed since the last MainCamera call; Ui takes its slot from it.
    /// </summary>
    static int uiCount;
    /// <summary>
    /// The Canvas of the scene being built; MainCamera sets it, and most UI objects are parented to
    /// it.
    /// </summary>
    static GameObject canvas;

    public static void Register()
    {
        if (registered) { return; }
        registered = true;
        EngineHost.Register(First, Loading);
        EngineHost.Register("Menu", Menu);
        EngineHost.Register("Menu2", Menu2);
        EngineHost.Register("GuoDongOne", GuoDongOne);
        EngineHost.Register("HopIn", HopIn);
        EngineHost.Register("Home", Home);
        EngineHost.Register("JumpDown", JumpDown);
        EngineHost.Register("Block", Block);
        // Scenes whose scripts are not in this repository: a Main Camera with Service only.
        foreach (string name in new[] { "GuoDongTwo", "JumpJump", "JoyJump", "SelectLevel", "Main" })
        {
            // The lambda drops the camera that MainCamera returns and lets its default arguments
            // apply, since the builders registered above take no arguments and return nothing.
            EngineHost.Register(name, () => MainCamera());
        }
    }

    /// <summary>
    /// Puts the object under parent when there is one and only then sets Transform.position, so x,
    /// y and z give a world position.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x, float y, float z, params Type[] components)
    {
        GameObject o = new GameObject(name, components);
        if (parent != null) { o.transform.parent = parent.transform; }
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>A UI object at the next free place of the screen.</summary>
    static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        // Every UI object gets a RectTransform on top of the requested components.
        List<Type> all = new List<Type>(components) { typeof(RectTransform) };
        int n = uiCount++;
        // Seven slots a row, 110 apart, starting 60 in from the top left: n = 0 gives (60, Height
        // - 60), and n = 8 is column 1, row 1, so (170, Height - 170).
        return Obj(name, parent, 60 + n % 7 * 110, EngineHost.Height - 60 - n / 7 * 110, 0, all.ToArray());
    }

    static Text Label(string name, GameObject parent)
    {
        return Ui(name, parent, typeof(Text)).GetComponent<Text>();
    }

    static GameObject Btn(string name, GameObject parent, Action onClick)
    {
        // Shell's click command finds the Button on this object and invokes onClick, which runs
        // the action given here.
        GameObject o = Ui(name, parent, typeof(Image), typeof(Button));
        o.GetComponent<Button>().onClick.AddListener(onClick);
        return o;
    }

    /// <summary>
    /// Only the name is set; CharactersCtrl.SetCharacter matches saved character names against
    /// sprite names such as these.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    static GameObject Prefab(string name, string tag, params Type[] components)
    {
        // The tag is set before the object goes to EngineHost.Prefab, and the object that call
        // returns, not o, is what the scene's scripts get.
        GameObject o = new GameObject(name, components) { tag = tag };
        return EngineHost.Prefab(o);
    }

    /// <summary>The Main Camera with its Service, which reads the canvas's CanvasGroup.</summary>
    static GameObject MainCamera(float x = 0, float y = 0, float z = -10, Type service = null)
    {
        // Reset first so each scene lays out its UI from the top-left slot, with the Canvas in
        // slot 0.
        uiCount = 0;
        // Block passes its own service type here; GetComponent<Service> below must find whatever
        // type is given, so it has to be a Service.
        GameObject camera = Obj("Main Camera", null, x, y, z, typeof(Camera), service ?? typeof(Service));
        // Tagged MainCamera so that lookups by that tag, such as Unity's Camera.main, find it.
        camera.tag = "MainCamera";
        // The Canvas is a parentless UI object, and its CanvasGroup is what Service reads through
        // the field set next.
        canvas = Ui("Canvas", null, typeof(CanvasGroup));
        camera.GetComponent<Service>().GamejumpdownMENU = canvas;
        return camera;
    }

    static void Loading()
    {
        // The Loading scene holds only the camera, with turnMenu added to it.
        MainCamera().AddComponent<turnMenu>();
    }

    static void Menu()
    {
        Service service = MainCamera().GetComponent<Service>();

        MainManager manager = Obj("MainManager", null, 0, 0, 0).AddComponent<MainManager>();
        // Manager and Service point at each other: the manager gets the Service, and the Service
        // gets the manager.
        manager.service = service;
        service.mainManager = manager;
        manager.cointext = Label("CoinText", canvas);
        manager.Lock = Ui("Lock", canvas, typeof(Image));
        manager.Group01 = Ui("Group01", canvas);
        manager.Group02 = Ui("Group02", canvas);
        // Group01 holds the buttons shown first. Group02 is hidden below, and Shell finds only
        // active objects, so its buttons cannot be clicked until Group02 is activated.
        Btn("HomeBtn", manager.Group01, manager.OnMiniCatBtnClick);
        GameObject hopIn = Btn("HopInBtn", manager.Group01, manager.OnHopInBtnClick);
        Btn("JumpDownBtn", manager.Group01, manager.OnJumpDownBtnClick);
        Btn("WangHongBtn", manager.Group01, manager.OnWangHongBtnClick);
        Btn("RewardBtn", manager.Group01, manager.OnRewardBtnClick);
        Btn("BlockBtn", manager.Group02, manager.OnBlockBtnClick);
        GameObject guoDong = Btn("GuoDongBtn", manager.Group02, manager.OnGuoDongBtnClick);
        Btn("BackBtn", manager.Group02, manager.OnBackGroup01BtnClick);
        manager.Group02.SetActive(false);
        // Only these two buttons get a tag, a BoxCollider and a ButtonEffect, each with its own
        // tag.
        hopIn.tag = "ButtonScale1";
        guoDong.tag = "ButtonScale2";
        foreach (GameObject scaled in new[] { hopIn, guoDong })
        {
            scaled.AddComponent<BoxCollider>();
            scaled.AddComponent<ButtonEffect>();
        }
        // Information starts hidden; InfoBtn is made right after it.
        Ui("Information", canvas).SetActive(false);
        Btn("InfoBtn", canvas, service.OpenInfo);
        Btn("MoreGameBtn", canvas, service.OpenMoreGame);
        Btn("HutuiBtn", canvas, service.CallHutui);
        // A lambda because CallVideo takes arguments; JumpDown's video button passes other values.
        Btn("VideoBtn", canvas, () => service.CallVideo(0, 1));
    }

    static void Menu2()
    {
        Service service = MainCamera().GetComponent<Service>();

        MainGameManager manager = Obj("MainGameManager", null, 0, 0, 0).AddComponent<MainGameManager>();
        // Unlike Menu, the Service here gets no reference back to the manager.
        manager.service = service;
        manager.CoinText = Label("CoinText", canvas);
        manager.Lock = Ui("Lock", canvas, typeof(Image));
        // All seven buttons sit straight on the canvas, with no groups to hide.
        Btn("GuoDongOneBtn", canvas, manager.OnGuoDongOneBtnClick);
        Btn("GuoDongTwoBtn", canvas, manager.OnGuoDongTwoBtnClick);
        Btn("JumpJumpBtn", canvas, manager.OnJumpJumpBtnClick);
        Btn("JumpDownBtn", canvas, manager.OnJumpDownBtnClick);
        Btn("HopInBtn", canvas, manager.OnHopInBtnClick);
        Btn("JoyJumpBtn", canvas, manager.OnJoyJumpBtnClick);
        Btn("RewardBtn", canvas, manager.OnRewardBtnClick);
    }

    static GameObject Character(string name, GameObject particle)
    {
        // The tag and components are set here, so the first jelly and the three prefab copies
        // share them.
        GameObject jelly = new GameObject(name, typeof(JellyCube), typeof(Rigidbody), typeof(BoxCollider)) { tag = "jellyCube" };
        // One particle object serves for both the jump effect and the collision effect.
        jelly.GetComponent<JellyCube>().jumpParticle = particle;
        jelly.GetComponent<JellyCube>().collParticle = particle;
        for (int i = 0; i < 2; i++)
        {
            // Two spring children, each with a Rigidbody, at y = -0.5 and y = 0.5 (for i = 0 and i
            // = 1).
            Obj("spring", jelly, 0, i - 0.5f, 0, typeof(Rigidbody)).tag = "springs";
        }
        return jelly;
    }

    static void GuoDongOne()
    {
        // Camera at (0, 1, 0); z = 0 replaces the default of -10.
        GameObject camera = MainCamera(0, 1, 0);
        Service service = camera.GetComponent<Service>();

        tapToPlay tap = camera.AddComponent<tapToPlay>();
        choseChracter chose = camera.AddComponent<choseChracter>();
        cameraFollow follow = camera.AddComponent<cameraFollow>();
        spawnObjects spawn = camera.AddComponent<spawnObjects>();
        UI ui = camera.AddComponent<UI>();
        camera.AddComponent<AudioSource>();
        follow.podMaterial = new Material();
        follow.jellyCubeMeterial = new Material();

        // This one particle prefab is shared by tapToPlay, every jelly and the water.
        GameObject particle = Prefab("particles", "Untagged");
        tap.deadParticles = particle;
        GameObject startPod = Obj("StartPod", null, 0, -0.2f, 5.8f, typeof(Animator), typeof(BoxCollider));
        tap.firstPod = startPod;
        // The first pod to land on; the next ones spawn above the last.
        spawn.lastPod = Obj("pod1", null, 0, 2.4f, 5.8f, typeof(Animator), typeof(BoxCollider));
        // Tagged like the pod1 and pod2 prefabs below, so the pod already in the scene carries the
        // same tag as the spawned ones.
        spawn.lastPod.tag = "podColl";
        spawn.lastWalls = Obj("walls", null, 0, 5, 6.7f);
        spawn.walls = Prefab("walls", "Untagged");
        spawn.pod1 = Prefab("pod1", "podColl", typeof(Animator), typeof(BoxCollider));
        spawn.pod2 = Prefab("pod2", "podColl", typeof(Animator), typeof(BoxCollider));
        spawn.coin = Prefab("coin", "coin", typeof(BoxCollider));

        GameObject first = Character("jelly", particle);
        first.transform.position = new Vector3(0, 0.535f, 5.7f);
        // Index 0 is the jelly already in the scene; indexes 1 to 3 are prefabs, with JellyCube
        // switched off on the object that EngineHost.Prefab returns.
        chose.characterJelly = new GameObject[4];
        chose.characterJelly[0] = first;
        for (int i = 1; i < 4; i++)
        {
            chose.characterJelly[i] = EngineHost.Prefab(Character("jelly" + i, particle));
            chose.characterJelly[i].GetComponent<JellyCube>().enabled = false;
        }
        chose.lockedCharacter = Prefab("questionMark", "jellyCube", typeof(BoxCollider));

        water sea = Obj("water", null, 0, -3, 5.8f, typeof(water), typeof(Rigidbody), typeof(AudioSource), typeof(BoxCollider)).GetComponent<water>();
        // Four blank clips for water.sounds.
        sea.sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
        sea.mainCamera = camera;
        sea.deadParticles = particle;
        sea.service = service;

        GameObject mainMenu = Ui("mainMenu", canvas);
        // Labels not stored in any field here can be reached only by name, for example through
        // Shell.
        Label("characterPrice", mainMenu);
        Label("logoText", mainMenu);
        chose.tapTopPlay = Ui("tapToPlay", mainMenu, typeof(Image));
        chose.unlockCharacter = Ui("unlockCharacter", mainMenu, typeof(Image));
        // Btn returns the GameObject, but these fields take the Button component, hence
        // GetComponent.
        ui.soundBtn = Btn("soundBtn", mainMenu, ui.sound).GetComponent<Button>();
        ui.musicBtn = Btn("musicBtn", mainMenu, ui.music).GetComponent<Button>();
        ui.soundSprites = new[] { Art("soundOn"), Art("soundOff") };
        ui.musicSprites = new[] { Art("musicOn"), Art("musicOff") };
        ui.MenuVideoIsReward = Btn("menuVideoBtn", mainMenu, ui.OnVideoIsReward);
        Btn("rateBtn", mainMenu, ui.rate);
        Btn("leaderBtn", mainMenu, ui.leader);
        GameObject gameMenu = Ui("gameMenu", canvas);
        Label("score", gameMenu);
        GameObject gameOverMenu = Ui("gameOverMenu", canvas);
        sea.gameOverMenu = gameOverMenu;
        Label("bestScore", gameOverMenu);
        Label("gameOverScore", gameOverMenu);
        Btn("retryBtn", gameOverMenu, ui.retry);
        Btn("backBtn", gameOverMenu, ui.OnBackMainBtnClick);
        ui.GameOverVideoIsReward = Btn("gameOverVideoBtn", gameOverMenu, ui.OnVideoIsReward);
        Label("coins", canvas);
        ui.service = service;
        // The Service gets this scene's tapToPlay and its main menu panel.
        service.GuoDongOneTapToPlay = tap;
        service.GuoDongOneMainMenu = mainMenu;
    }

    static void HopIn()
    {
        // CharactersCtrl reads QMenuManager with GetComponent on its own object, so both must sit
        // on this one GameManager, together with the AudioSource that QAudioManager uses.
        GameObject manager = Obj("GameManager", null, 0, 0, 0, typeof(QGameManager), typeof(QMenuManager), typeof(QEventManager),
            typeof(Looper), typeof(CharactersCtrl), typeof(QAudioManager), typeof(AudioSource));
        // The camera is made after GameManager; Obj does not touch the UI counter, so the layout
        // still starts with the Canvas.
        GameObject camera = MainCamera(2, 0, -10);
        Service service = camera.GetComponent<Service>();
        QMoveCamera moveCamera = camera.AddComponent<QMoveCamera>();
        moveCamera.shakeIntensityValue = 0.3f;
        moveCamera.shakeDecayValue = 0.02f;

        QGameManager game = manager.GetComponent<QGameManager>();
        // Looper and CharactersCtrl reach the camera through QGameManager.instance.mainCamera,
        // which is set here.
        game.mainCamera = camera;
        game.hurtsEffect = Obj("HurtsEffect", null, 0, 0, 0, typeof(SpriteRenderer), typeof(Animator));
        // QCircle.CirleColorChange paints the circle parts with this colour.
        game.generalColor = new Color32(255, 200, 0, 255);
        GameObject player = Obj("Player", null, -1, 0, 0, typeof(QMovePlayer), typeof(Rigidbody2D), typeof(SpriteRenderer),
            typeof(CircleCollider2D), typeof(Animator));
        player.GetComponent<QMovePlayer>().velocityX = 2;
        player.GetComponent<QMovePlayer>().velocityY = 5;
        CharactersCtrl characters = manager.GetComponent<CharactersCtrl>();
        characters.player = player;
        // The eye is a child of the player; CharactersCtrl.Awake keeps its local position so it
        // can be restored later.
        characters.eye = Obj("Eye", player, -0.9f, 0.1f, 0, typeof(SpriteRenderer));
        Obj("CameraEdge", null, -4, 0, 0, typeof(BoxCollider2D));

        Looper looper = manager.GetComponent<Looper>();
        // Three items 3 apart on x (1, 4, 7). With the camera at x = 2, Looper.Start stores x
        // offsets of -1, 2 and 5 and a gap of 3, so the first NewLoopObjPos moves item 1 from x =
        // 1 to 7 + 3 = 10.
        for (int i = 0; i < 3; i++)
        {
            GameObject item = Obj("LoopItem" + (i + 1), null, 1 + 3 * i, 0, 0);
            // QCircle.SetTriggers finds AboveCircle and UnderCircle by name under Circle, and
            // Looper.ResetItem finds Circle and Acorn by name under the item.
            GameObject circle = Obj("Circle", item, 1 + 3 * i, 0, 0, typeof(QCircle));
            Obj("AboveCircle", circle, 1 + 3 * i, 0.5f, 0, typeof(BoxCollider2D));
            Obj("UnderCircle", circle, 1 + 3 * i, -0.5f, 0, typeof(BoxCollider2D));
            Obj("СirclePartDown", circle, 1 + 3 * i, -0.8f, 0, typeof(SpriteRenderer), typeof(BoxCollider2D));
            Obj("Line", item, 1 + 3 * i, -3, 0, typeof(SpriteRenderer), typeof(BoxCollider2D));
            Obj("Acorn", item, 2.5f + 3 * i, 1, 0, typeof(SpriteRenderer), typeof(CircleCollider2D));
            Obj("LoopColliderItems", item, 1 + 3 * i, 0, 0, typeof(BoxCollider2D));
            looper.loopItems.Add(item);
        }

        QAudioManager audio = manager.GetComponent<QAudioManager>();
        audio.audioSource = manager.GetComponent<AudioSource>();
        audio.hop = new AudioClip();
        audio.bounce = new AudioClip();
        audio.inCircle = new AudioClip();
        audio.acornPickup = new AudioClip();
        audio.gameOver = new AudioClip();
        audio.newRecord = new AudioClip();

        QMenuManager menu = manager.GetComponent<QMenuManager>();
        menu.service = service;
        // SetCharacter picks a sprite by these names and shows the eye only when the name contains
        // MovedEye, as Char2MovedEye does.
        menu.characterSprites = new List<Sprite> { Art("Char1Default"), Art("Char2MovedEye"), Art("Char3Blue"), Art("Char4Red") };
        // The first sprite is the default until CharactersCtrl.Start applies a saved choice.
        player.GetComponent<SpriteRenderer>().sprite = menu.characterSprites[0];
        menu.iconSoundOn = Art("IconSoundOn");
        menu.iconSoundOff = Art("IconSoundOff");

        menu.panelGamePlay = Ui("PanelGamePLay", canvas);
        menu.tapToJump = Ui("TapToJump", menu.panelGamePlay, typeof(Image));
        menu.score = Label("Score", menu.panelGamePlay).gameObject;
        menu.acornQty = Label("AcornQty", menu.panelGamePlay).gameObject;
        menu.bestScoreGame = Label("BestScoreGame", menu.panelGamePlay).gameObject;
        menu.imgBestScore = Ui("ImgBestScore", menu.panelGamePlay, typeof(Image));
        menu.iconSound = Btn("BtnSound", menu.panelGamePlay, menu.BtnSound);
        Btn("BtnCharacterChoose", menu.panelGamePlay, menu.BtnCharacterChoose);
        Btn("BtnFavorite", menu.panelGamePlay, menu.BtnFavorite);
        menu.VideoReward = Btn("VideoReward", menu.panelGamePlay, menu.OnVideoRewardBtnClick);
        menu.VideoReward.AddComponent<VideoRewardManager>();

        menu.panelEnd = Ui("PanelEnd", canvas);
        GameObject bestScoreEnd = Ui("BestScoreEnd", menu.panelEnd, typeof(Text), typeof(Animator));
        menu.bestScoreEnd = bestScoreEnd;
        menu.acornQtyEnd = Label("AcornQtyEnd", menu.panelEnd).gameObject;
        menu.plusAcornsVideoAd = Label("PlusAcornsVideoAd", menu.panelEnd).gameObject;
        menu.addedAcorns = Label("AddedAcorns", menu.panelEnd).gameObject;
        Btn("BtnPlay", menu.panelEnd, menu.BtnPlay);
        Btn("BtnRestart", menu.panelEnd, menu.OnReStartPlay);
        Btn("BtnCharacterChooseEnd", menu.panelEnd, menu.BtnCharacterChoose);
        menu.btnVideoAdd = Btn("BtnVideoAdd", menu.panelEnd, menu.AfterVideoAd);
        menu.VideoRewardEnd = Btn("VideoRewardEnd", menu.panelEnd, menu.OnVideoRewardBtnClick);
        menu.btnNewCharacter = Btn("BtnNewCharacter", menu.panelEnd, menu.BtnNewCharacterSelect);
        menu.btnNewCharacter.SetActive(false);

        menu.panelCharacters = Ui("PanelCharacters", canvas);
        Sprite locked = Art("BtnLocked");
        for (int i = 0; i < menu.characterSprites.Count; i++)
        {
            // slot is declared before Btn so the lambda can name it. The click runs after the
            // assignment, so it passes this slot's own button, and each iteration has its own slot
            // variable.
            GameObject slot = null;
            slot = Btn("Char" + (i + 1), menu.panelCharacters, () => menu.BtnInCharacterPanel(slot));
            // Only Char1 shows its character sprite and has its Lock hidden; the others show the
            // locked sprite.
            slot.GetComponent<Image>().sprite = i == 0 ? menu.characterSprites[0] : locked;
            Ui("Lock", slot, typeof(Image)).SetActive(i != 0);
        }
        menu.VideoRewardShop = Btn("VideoRewardShop", menu.panelCharacters, menu.BtnVideoAd);
        Btn("BtnClose", menu.panelCharacters, menu.BtnClose);

        service.HopInQMenuManager = menu;
        service.HopInPanelGamePLay = menu.panelGamePlay;
    }

    static void Home()
    {
        MainCamera();
        // CatManager sits on the Canvas, and the back button calls it.
        CatManager cat = canvas.AddComponent<CatManager>();
        Btn("BackBtn", canvas, cat.OnBackBtnClick);
    }

    static void JumpDown()
    {
        Service service = MainCamera().GetComponent<Service>();
        Game_Controller controller = Obj("GameController", null, 0, 0, 0).AddComponent<Game_Controller>();
        controller.coinsText = Label("CoinsText", canvas);
        service.JumpDownGameController = controller;
        // These fixed arguments differ from those of Menu's video button.
        Btn("VideoBtn", canvas, () => service.CallVideo(3, 2));
    }

    static void Block()
    {
        ServiceGuoDongBlock service = MainCamera(0, 0, -10, typeof(ServiceGuoDongBlock)).GetComponent<ServiceGuoDongBlock>();
        // MainMenuGui has no parent, unlike the other UI objects of this scene.
        GameObject gui = Ui("MainMenuGui", null);
        Btn("VideoBtn", gui, () => service.CallVideo(1));
        // Arguments run innermost first, so the slots go MainMenuBackground 3, Shop 4 and
        // MainMenuShop(Clone) 5; each button's path ends in
        // Shop/MainMenuShop(Clone)/CommodityN/BuyN.
        GameObject shop = Ui("MainMenuShop(Clone)", Ui("Shop", Ui("MainMenuBackground", canvas)));
        Action<int>[] pays = { service.CallPay1, service.CallPay2, service.CallPay3, service.CallPay4, service.CallPay5, service.CallPay6 };
        for (int i = 1; i <= pays.Length; i++)
        {
            // A copy per iteration is needed because the lambdas run on click, after the loop,
            // when i is 7 and pays[i - 1] would be past the end; with the copy, Buy1 calls
            // CallPay1(1).
            int index = i;
            // Commodity1 takes slot 6 and Buy1 slot 7, which starts the second row at (60, Height
            // - 170).
            Btn("Buy" + i, Ui("Commodity" + i, shop), () => pays[index - 1](index));
        }
    }
}
