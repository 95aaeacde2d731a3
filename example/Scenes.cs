// The host's scenes: one builder per scene name, making the objects and field values that Unity's scene
// files would hold. Popups whose own Start does not hide them start inactive.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    static void RegisterScenes()
    {
        // Only these three fixed names plus the levels' own scene names are registered.
        EngineHost.RegisterScene("StartScene", StartScene);
        EngineHost.RegisterScene("MainMenu", MainMenuScene);
        EngineHost.RegisterScene("LoadingScene", Loading);
        foreach (LevelInformation level in levels.levelList)
            if (level.sceneName != "") EngineHost.RegisterScene(level.sceneName, Level);
    }

    static void StartScene()
    {
        Transform canvas = Go("Canvas").transform;
        StartScene start = Go("StartScene").AddComponent<StartScene>();
        // The loader slider and percent label sit under the canvas, while the StartScene component
        // lives on its own object.
        start.loader = Go("Loader", canvas).AddComponent<Slider>();
        start.percentLabel = Label("Percent", canvas);
        Go("WordsSelectLanguage").AddComponent<WordsSelectLanguage>();
        FontSelector fonts = Go("FontSelector").AddComponent<FontSelector>();
        // The Arial font goes in the Arial slot, and the designer font becomes the default.
        fonts._ArialFont = arialFont;
        fonts._DefaultFont = designerFont;
        GameObject audio = Go("AudioController");
        AudioController sounds = audio.AddComponent<AudioController>();
        sounds._soundMixer = soundMixer;
        sounds._musicMixer = musicMixer;
        // Music and sound each get their own AudioSource on the same object.
        sounds.musicSource = Sound(audio);
        sounds.soundSource = Sound(audio);
        sounds.shopSuccessClip = sounds.changeWeaponClip = blankClip;
        Go("GoogleMobileAds").AddComponent<GoogleMobileAdsDemoScript>();
        Go("InappController").AddComponent<InappController>();
    }

    /// <summary>
    /// Used by both the main menu and Level scenes, so both get the car and level data managers.
    /// </summary>
    static void DataManagers()
    {
        Go("CarDataManager").AddComponent<CarDataManager>();
        Go("LevelDataManager").AddComponent<LevelDataManager>();
    }

    static void MainMenuScene()
    {
        DataManagers();
        Go("DataManager").AddComponent<DataManager>();
        GameObject canvasObject = Go("Canvas");
        Transform canvas = canvasObject.transform;
        // CanvasScaler and MyCanvasScaler sit on the same canvas object.
        canvasObject.AddComponent<CanvasScaler>();
        canvasObject.AddComponent<MyCanvasScaler>();

        GameObject garageCamera = Go("GarageCamera");
        garageCamera.AddComponent<Camera>();
        GameObject podium = Go("Podium");
        // MoveCam and MovePodium both drive the single garage camera.
        Go("MoveCam").AddComponent<MoveCam>().cam = garageCamera;
        MovePodium movePodium = Go("MovePodium").AddComponent<MovePodium>();
        movePodium.cam = garageCamera;
        movePodium.podium = podium;
        GameObject floor = Go("Floor", podium.transform);
        // The floor is black by default, and its blank material is the one MaterialChanger holds
        // for Android.
        floor.AddComponent<MeshRenderer>().material = blackMaterial;
        floor.AddComponent<MaterialChanger>().androidMaterial = blankMaterial;
        Go("AndroidOnly").AddComponent<AndroidDisableObjects>();

        MainMenu menu = Go("MainMenu").AddComponent<MainMenu>();
        menu.moneyLabel = Label("Money", canvas);
        menu.nameCarLabel = Label("CarName", canvas);
        menu.lockIcon = Go("LockIcon", canvas);
        menu.playBTN = Go("PlayBTN", canvas);
        menu.buyCarBTN = Go("BuyCarBTN", canvas);
        menu.buyCarLabel = Label("Price", menu.buyCarBTN.transform);
        menu.lightings = Go("Lightings", podium.transform);
        // Garage cars are parented under the podium, the same transform that holds the lightings.
        menu.carGarageRoot = podium.transform;
        menu._weaponScrollGrid = Go("WeaponGrid", canvas);
        // Weapon slots get ids 0 through WeaponCount - 1 in order.
        for (int i = 0; i < WeaponCount; i++)
        {
            GameObject slot = Go("WeaponSlot" + i, menu._weaponScrollGrid.transform);
            // Each Button uses its slot's own Image as its target graphic.
            slot.AddComponent<Button>().image = slot.AddComponent<Image>();
            WeaponItem item = slot.AddComponent<WeaponItem>();
            item._id = i;
            item.weaponImage = Img("Icon", slot.transform);
        }

        WeaponPanel weapons = Go("WeaponPanel").AddComponent<WeaponPanel>();
        weapons.mineObject = Go("MineObject", podium.transform, false);
        weapons.rocketObject = Go("RocketObject", podium.transform, false);
        // Creates a fresh named sprite per weapon each time the scene is built, named Weapon0
        // through Weapon10.
        for (int i = 0; i < WeaponCount; i++) weapons.weaponImagesList.Add(Asset<Sprite>("Weapon" + i));
        weapons.activeSprite = weapons.defaultSprite = weapons.lockSprite = blankSprite;

        UpgradeController upgrade = Go("UpgradeView", canvas).AddComponent<UpgradeController>();
        upgrade.speedLabel = Label("Speed", upgrade.transform);
        upgrade.handingLabel = Label("Handing", upgrade.transform);
        upgrade.armorLabel = Label("Armor", upgrade.transform);
        upgrade.damageLabel = Label("Damage", upgrade.transform);

        UIController ui = Go("UIController").AddComponent<UIController>();

        ui.m_ConfirmWindow = Go("ConfirmWindow", canvas).AddComponent<ConfirmWindow>();
        ui.m_ConfirmWindow.nameLabel = Label("ConfirmCarName", ui.m_ConfirmWindow.transform);
        ui.m_ConfirmWindow.priceLabel = Label("ConfirmPrice", ui.m_ConfirmWindow.transform);

        NoMoneyWindow noMoney = Go("NoMoneyWindow", canvas).AddComponent<NoMoneyWindow>();
        noMoney.mainLabel = Label("NoMoneyText", noMoney.transform);

        // The local name levels hides the static levels list for the rest of this method.
        LevelChange levels = Go("LevelChange", canvas).AddComponent<LevelChange>();
        ui.m_LevelWindow = levels;
        // The main Play label sits on the canvas; the window's own Play label is a separate Text.
        levels.playLabel = Label("PlayLabel", canvas, "Play");
        levels.playLabelInLevelChange = Label("PlayLevelLabel", levels.transform, "Play");
        levels.backLabel = Label("BackLabel", levels.transform);
        levels.discriptionLabel = Label("Description", levels.transform);
        levels.levelItemsRoot = Go("LevelItems", levels.transform);
        levels.playBTNImage = Img("PlayLevelBTN", levels.transform).gameObject;

        Settings settings = Go("Settings", canvas, false).AddComponent<Settings>();
        // The settings button label lives on the active canvas, not inside the inactive window.
        settings.settingsLabel = Label("SettingsLabel", canvas, "Settings");
        settings.settingsMain = Label("SettingsTitle", settings.transform);
        settings.restoreLabel = Label("RestoreLabel", settings.transform);
        settings.musicLabel = Label("MusicLabel", settings.transform);
        settings.soundLabel = Label("SoundLabel", settings.transform);
        settings.musicSlider = Go("MusicSlider", settings.transform).AddComponent<Slider>();
        settings.soundSlider = Go("SoundSlider", settings.transform).AddComponent<Slider>();
        settings.restorePurchaseBtn = Go("RestoreBTN", settings.transform);

        NickName nick = Go("NickName", canvas).AddComponent<NickName>();
        ui.m_NameWindow = nick;
        nick.nickLabel = Label("NickLabel", canvas);
        nick.inputLabel = Go("NickInput", nick.transform).AddComponent<InputField>();
        nick.doneLabel = Label("DoneLabel", nick.transform);
        nick.mainLabel = Label("NickTitle", nick.transform);
        // Adds four avatar icons with ids 0 to 3. Each has an inactive Chosen marker.
        for (int i = 0; i < 4; i++)
        {
            NickIcon icon = Go("NickIcon" + i, nick.transform).AddComponent<NickIcon>();
            icon._id = i;
            icon.chooseIcon = Go("Chosen", icon.transform, false);
        }

        LeaderboardMain board = Go("LeaderboardMain", canvas).AddComponent<LeaderboardMain>();
        board.ratingLabel = Label("RatingLabel", canvas);
        board.mainLabel = Label("LeaderboardTitle", board.transform);
        board.rankLabel = Label("RankHeader", board.transform);
        board.nameLabel = Label("NameHeader", board.transform);
        board.killLabel = Label("KillHeader", board.transform);
        board.scrollRect = Go("Scroll", board.transform).AddComponent<ScrollRect>();
        board.leaderboardList = Go("LeaderboardList", board.scrollRect.transform);
        // Rows are instanced from the shared row prefab built in BuildAssets.
        board.leaderboardItemPrefab = leaderboardRowPrefab;

        NoAdsWindow noAds = Go("NoAdsWindow", canvas, false).AddComponent<NoAdsWindow>();
        ui.m_NoAdsWindow = noAds;
        noAds.mainLabel = Label("OfferTitle", noAds.transform);
        noAds.noadsLabel = Label("NoAdsLabel", noAds.transform);
        noAds.disc1Label = Label("Offer1", noAds.transform);
        noAds.disc2Label = Label("Offer2", noAds.transform);
        noAds.disc3Label = Label("Offer3", noAds.transform);
        noAds.cancelLabel = Label("CancelLabel", noAds.transform, "Cancel");
        noAds.image = Img("OfferImage", noAds.transform).gameObject;

        Go("Cheat", canvas).AddComponent<Cheat>();
    }

    static void Loading()
    {
        Transform canvas = Go("Canvas").transform;
        LoadingScene loading = Go("LoadingScene").AddComponent<LoadingScene>();
        loading.loader = Go("Loader", canvas).AddComponent<Slider>();
        loading.percentLabel = Label("Percent", canvas);
    }

    /// <summary>
    /// Four start positions in world space, with the player's slot first at the origin.
    /// </summary>
    static readonly Vector3[] StartPositions = { new Vector3(0, 0, 0), new Vector3(0, 0, 25), new Vector3(-10, 0, 35), new Vector3(10, 0, 35) };

    static void Level()
    {
        DataManagers();
        GameObject rccCamera = Go("RCCCamera");
        // The 3D camera hangs under a Pivot child, 3 up and 8 back from the rig.
        Camera camera3D = Go("Camera", Go("Pivot", rccCamera.transform).transform, new Vector3(0, 3, -8)).AddComponent<Camera>();

        GameObject canvasObject = Go("Canvas");
        Transform canvas = canvasObject.transform;
        Dashboard dashboard = Go("Dashboard", canvas).AddComponent<Dashboard>();
        // The dashboard's Canvas component goes on the canvas object itself, not on the Dashboard
        // child.
        dashboard.mainCanvas = canvasObject.AddComponent<Canvas>();
        dashboard.healthRoot = Go("HealthRoot", canvas).transform;
        dashboard.mainCam2D = Go("Camera2D");
        dashboard.mainCam2D.AddComponent<Camera>();
        dashboard.playerHealthSlider = Img("PlayerHealth", canvas).gameObject;
        // Gives the player bar the same "health" child that the health-bar prefab has.
        Img("health", dashboard.playerHealthSlider.transform);

        Controls controls = Go("Controls", canvas).AddComponent<Controls>();
        // Builds six control schemes, each starting inactive. Scheme i has typeControl cast from
        // i, and a ControlTypeBTN with _id i picks it; both lists are filled in index order.
        for (int i = 0; i < 6; i++)
        {
            TypeControls scheme = Go("Scheme" + i, controls.transform, false).AddComponent<TypeControls>();
            scheme.currentTypeControl = (typeControl)i;
            // Each scheme's kill counter starts at "0", and its timer starts blank.
            scheme.activeKillEnemiesLabel = Label("KillCount", scheme.transform, "0");
            scheme.activeTimerLabel = Label("Timer", scheme.transform);
            controls.controlsList.Add(scheme.gameObject);
            GameObject button = Go("ControlBTN" + i, controls.transform);
            button.AddComponent<ControlTypeBTN>()._id = i;
            controls.changeBtns.Add(button);
        }

        Weapon weapon = Go("Weapon").AddComponent<Weapon>();
        // The Weapon object is its own main root.
        weapon.mainRoot = weapon.gameObject;
        weapon.mainCam3D = camera3D;
        weapon.mainCam2D = dashboard.mainCam2D.GetComponent<Camera>();

        HealthSpawnPositions health = Go("HealthSpawn").AddComponent<HealthSpawnPositions>();
        health.healthPrefab = healthPickupPrefab;
        Vector3[] slots = { new Vector3(-20, 0, -15), new Vector3(20, 0, -15), new Vector3(0, 0, -30) };
        // Health slots are placed at the scene root, two at either side and one further back, and
        // are listed in that order.
        for (int i = 0; i < slots.Length; i++) health.healthPositionsList.Add(Go("HealthSlot" + i, null, slots[i]).AddComponent<HealthPosition>());

        AIMPosition aim = Go("AIMPosition", canvas).AddComponent<AIMPosition>();
        aim.root = Go("AimRoot", aim.transform, false);
        aim.aim = Img("Aim", aim.root.transform).gameObject;
        // Both aim sprites are fresh in-memory assets made each time a level is built.
        aim.deafaultTarget = Asset<Sprite>("Aim");
        aim.capturedTarget = Asset<Sprite>("AimCaptured");

        Game game = Go("Game").AddComponent<Game>();
        game.Interface = Go("Interface", canvas);
        Go("OverGame").AddComponent<OverGame>();
        Go("FireButton", canvas).AddComponent<ShotBTN>();
        // Weapon buttons carry ids matching the weapon slots, and car buttons carry one id per
        // entry in carList.
        for (int i = 0; i < WeaponCount; i++) Go("WeaponBTN" + i, game.Interface.transform).AddComponent<ChangeWeaponBTN>().weaponId = i;
        for (int i = 0; i < cars.carList.Count; i++) Go("CarBTN" + i, game.Interface.transform).AddComponent<ChangeCarBTN>().carId = i;
        Go("TESTBTN", canvas).AddComponent<TESTBTN>();

        // Last, so that AIMPosition has started when the player's car takes the homing rockets.
        Main3D main = Go("Main3D").AddComponent<Main3D>();
        // The index from Select numbers each start object, StartPos0 to StartPos3.
        main.startPos = StartPositions.Select((p, i) =>
        {
            GameObject s = Go("StartPos" + i, null, p);
            // Slot 0 faces +z; every other slot faces slot 0. For example, StartPos1 at (0,0,25)
            // looks along (0,0,-25).
            s.transform.rotation = Quaternion.LookRotation(i == 0 ? Vector3.forward : StartPositions[0] - p);
            return s;
        }).ToArray();
    }
}
