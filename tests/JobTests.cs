/*
 * Drives each feature through the messages a player's taps would send to scene objects, then
 * checks what the screen texts, the saved PlayerPrefs and the game's static state show. Every test
 * inherits GameTest's fresh start, so money begins at 1000 and nothing chosen earlier is saved.
 * StartGame lands in the garage, and StartLevel then plays a level with the chosen car and weapon.
 * Time moves only through EngineHost.Frame and Wait, so each assertion depends on the frames and
 * seconds run before it. Several expected numbers build on values shown in other tests here, such
 * as Viper's 800 price or the level's 40 seconds and 3-kill goal.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each job of the game, driven as a player's input drives it.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Job01_StartLoadsTheGarageShowingProgress()
    {
        // The start scene is loaded directly rather than through StartGame, so the loop below can
        // watch each loading step as it happens.
        Load("StartScene");
        List<string> shown = new List<string>();
        // Samples the Percent label once a frame until the scene changes, for at most 60 frames. A
        // loader that passes 45% or 90% without them being on screen for a frame fails the
        // Contains checks.
        for (int i = 0; i < 60 && Scene == "StartScene"; i++)
        {
            shown.Add(Text("Percent"));
            EngineHost.Frame();
        }
        // One extra frame after the switch, as StartGame also runs, before the garage's labels are
        // read.
        EngineHost.Frame();
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("45%", shown);
        Assert.Contains("90%", shown);
        // With cleared prefs the language is EN, and the rating label carries both the English
        // word and the host's designer font.
        Assert.Equal("EN", Words.GetLocalization());
        Assert.Equal("Rating", Text("RatingLabel"));
        Assert.Same(Host.designerFont, Find("RatingLabel").GetComponent<Text>().font);
    }

    [Fact]
    public void Job02_TextsLookUpByKeyAndFollowTheLanguage()
    {
        StartGame();
        int changed = 0;
        // onLanguageChanged is static, so the counting handler is removed right after the one
        // call; left attached, it would keep counting in later tests.
        Words.VoidDelegate count = () => changed++;
        Words.onLanguageChanged += count;
        WordsSelectLanguage.SetWords(new[] { "RU" });
        Words.onLanguageChanged -= count;
        // Choosing RU raises the event exactly once, yet the localization read back stays EN and
        // the English texts stay in use.
        Assert.Equal(1, changed);
        Assert.Equal("EN", Words.GetLocalization());
        Assert.Equal("Hello!", Words.example1);
        Assert.Equal("Coming soon", Words.GetWords("comingSoon"));
        // A key missing from the word list gives the literal ERROR! rather than null or an
        // exception.
        Assert.Equal("ERROR!", Words.GetWords("noSuchKey"));
    }

    [Fact]
    public void Job03_GarageShowsEachCarWithItsStatsAndLock()
    {
        StartGame();
        // The garage opens on Rhino, unlocked, with Play shown and a handing stat of 4. Reaching
        // the garage has already saved the car list under CarData.
        Assert.Equal("Rhino", Text("CarName"));
        Assert.False(Find("LockIcon").activeSelf);
        Assert.True(Find("PlayBTN").activeSelf);
        Assert.Equal("4", Text("Handing"));
        Assert.True(PlayerPrefs.HasKey("CarData"));
        // Exactly one GarageCar child of the podium is active.
        Assert.Single(Find("Podium").transform.Cast<Transform>(), t => t.name.StartsWith("GarageCar") && t.gameObject.activeSelf);

        // Next shows Viper, which starts locked, so the lock icon and buy button replace Play, and
        // its price 800 and speed 5 are shown.
        Send("MainMenu", "NextCar");
        Assert.Equal("Viper", Text("CarName"));
        Assert.True(Find("LockIcon").activeSelf);
        Assert.True(Find("BuyCarBTN").activeSelf);
        Assert.False(Find("PlayBTN").activeSelf);
        Assert.Equal("800", Text("Price"));
        Assert.Equal("5", Text("Speed"));
    }

    [Fact]
    public void Job04_ChosenWeaponIsSavedShownAndMarked()
    {
        StartGame();
        // Choosing slot 6 saves 6 as the active weapon and swaps the first garage car's model from
        // Weapon0 to Weapon6. It also scales that slot to 1.08 while slot 0 stays at 1, and shows
        // the mine object instead of the rocket object.
        Send("WeaponSlot6", "ChangeWeapon");
        Assert.Equal(6, PlayerPrefs.GetInt(Prefs.activeWeapon));
        Assert.True(Find("GarageCar0/Weapon6").activeSelf);
        Assert.False(Find("GarageCar0/Weapon0").activeSelf);
        // xUnit's precision argument compares to 3 decimal places, which absorbs float rounding in
        // the scale.
        Assert.Equal(1.08f, Find("WeaponSlot6").transform.localScale.x, 3);
        Assert.Equal(1f, Find("WeaponSlot0").transform.localScale.x, 3);
        Assert.True(Find("MineObject").activeSelf);
        Assert.False(Find("RocketObject").activeSelf);
    }

    [Fact]
    public void Job05_BuyingACarUnlocksItAndTakesThePrice()
    {
        StartGame();
        // Viper's 800 comes out of the starting 1000, so confirming leaves 1000 - 800 = 200,
        // closes the window and removes the lock icon.
        Send("MainMenu", "NextCar");
        Send("MainMenu", "OpenConfirmWindow");
        Assert.Equal("Viper", Text("ConfirmCarName"));
        Send("ConfirmWindow", "Confirm");
        Assert.False(Find("ConfirmWindow").activeSelf);
        Assert.Equal(200, Characteristics.GetMoney());
        Assert.False(Find("LockIcon").activeSelf);
        // The saved JSON must name Viper with isLock false. The substring match relies on
        // JsonUtility writing nameCar immediately before isLock.
        Assert.Contains("\"nameCar\":\"Viper\",\"isLock\":false", PlayerPrefs.GetString("CarData"));
    }

    [Fact]
    public void Job06_DataCallsChangeAndSaveTheData()
    {
        StartGame();
        // The data manager is called directly, not through the garage, and each change is read
        // straight back from PlayerPrefs, so every call must save at once.
        CarDataManager cars = CarDataManager.Instance;
        cars.UnlockCar(2);
        cars.UpgradeSpeed(0);
        cars.UpgradeArmor(0);
        cars.UpgradeHanding(0);
        cars.UpgradeDamage(0);
        CarInformation saved = JsonUtility.FromJson<CarInformationList>(PlayerPrefs.GetString("CarData")).carList[0];
        // After one upgrade each, the first car's speed, armor, handing and damage must read 4, 4,
        // 5 and 3. The handing shown as 4 in Job03 thus becomes 5, and unlocking car 2 frees
        // Bison.
        Assert.Equal(new[] { 4, 4, 5, 3 }, new[] { saved.carSpeed, saved.carArmor, saved.carHanding, saved.carDamage });
        Assert.Contains("\"nameCar\":\"Bison\",\"isLock\":false", PlayerPrefs.GetString("CarData"));

        // Unlocking all cars must leave no isLock true anywhere in the saved list.
        cars.UnlockAllCars();
        Assert.DoesNotContain("\"isLock\":true", PlayerPrefs.GetString("CarData"));
        // A separate speed key for car 1, Prefs.carSpeed + 1, set to 9, must be carried into car
        // 1's saved speed by UpdateOldChar.
        PlayerPrefs.SetInt(Prefs.carSpeed + 1, 9);
        cars.UpdateOldChar();
        Assert.Equal(9, JsonUtility.FromJson<CarInformationList>(PlayerPrefs.GetString("CarData")).carList[1].carSpeed);

        // Level flags are saved the same way under LevelData: level 1 unlocked and level 0 passed.
        LevelDataManager.Instance.UnlockLevel(1);
        LevelDataManager.Instance.PassedLevel(0);
        LevelInformationList levels = JsonUtility.FromJson<LevelInformationList>(PlayerPrefs.GetString("LevelData"));
        Assert.False(levels.levelList[1].isLockLevel);
        Assert.True(levels.levelList[0].isPassLevel);
    }

    [Fact]
    public void Job07_ChosenLevelShowsItsGoalAndLoads()
    {
        StartGame();
        Send("LevelChange", "OpenChangeLevel");
        // Screen lists every Text as name: text, so the chosen level's details are found without
        // knowing which card shows them: Desert, 40 seconds, a goal of 3 kills.
        string[] screen = Screen();
        Assert.Contains("LevelName: Desert", screen);
        Assert.Contains("LevelTime: 40", screen);
        Assert.Contains("KillGoal: 3", screen);
        // The second card's Dark overlay is on while its level is locked.
        Assert.True(Find("LevelCard2/Dark").activeSelf);
        Send("LevelCard1", "ClickLevelItem");
        Assert.Equal("Destroy 3 enemies to get the bonus", Text("Description"));
        // Starting goes through LoadingScene, which must hand over to Desert within 20 frames.
        Send("LevelChange", "StartGame");
        Assert.Equal("LoadingScene", Scene);
        for (int i = 0; i < 20 && Scene == "LoadingScene"; i++) EngineHost.Frame();
        Assert.Equal("Desert", Scene);
    }

    [Fact]
    public void Job08_MatchSetsUpTheCarsWeaponsAndSchemes()
    {
        // The control scheme is saved before the level loads, so the match must read it from
        // PlayerPrefs when it starts.
        PlayerPrefs.SetInt(Prefs.activeControl, 2);
        StartLevel(0, 2, 1);
        Wait(0.5f);
        // Car 2 with weapon 1 gives a player object named Car2, tagged Player, with its big gun
        // active. Three bots tagged enemie make four cars in all.
        Assert.Equal("Car2", Player.name);
        Assert.Equal("Player", Player.tag);
        Assert.True(Player.GetComponent<CarCharacteristics>().bigGun.activeSelf);
        Assert.Equal(4, Main3D.Instance.carsOnTrack.Count);
        Assert.All(Bots, bot => Assert.Equal("enemie", bot.tag));
        Assert.True(Find("Scheme2").activeSelf);
        Assert.True(Controls.autoshot);
        // Scheme 2 turns autoshot on, HealthRoot holds 3 children, and the player's Health drives
        // the PlayerHealth slider.
        Assert.Equal(3, Find("HealthRoot").transform.childCount);
        Assert.Same(Find("PlayerHealth"), Player.GetComponent<Health>().currentSlider);

        // Changing control from scheme 2 moves to scheme 3 and turns autoshot off. It also points
        // the dashboard's timer at Scheme3's own Timer label, so each scheme has its own timer
        // text.
        Send("Controls", "ChangeControl");
        Assert.True(Find("Scheme3").activeSelf);
        Assert.False(Controls.autoshot);
        Assert.Same(Find("Scheme3/Timer").GetComponent<Text>(), Dashboard.Instance.activeTimerLabel);
    }

    [Fact]
    public void Job09_FiringAtABotKillsItAndANewOneComes()
    {
        StartLevel(0, 0, 0);
        GameObject bot = FirstBot;
        // Bots are frozen so the first one stays at (0, 0, 15) where it is put.
        FreezeBots();
        bot.transform.position = new Vector3(0, 0, 15);
        // Holding fire for 4 seconds must destroy it. The kill shows as 1 on the dashboard and is
        // added to the saved lifetime count.
        Send("FireButton", "OnPress", true);
        Wait(4f);
        Send("FireButton", "OnPress", false);
        Assert.True(bot.GetComponent<Health>().isDestroy);
        Assert.Equal("1", Dashboard.Instance.activekillEnemiesLabel.text);
        Assert.Equal(1, PlayerPrefs.GetInt(Prefs.allKillEnemiesCount));
        // Three seconds after the kill a replacement has joined: 5 cars on the track, the wreck
        // still among them.
        Wait(3f);
        Assert.Equal(5, Main3D.Instance.carsOnTrack.Count);
        // Seven seconds later the wreck is destroyed, so the stale reference compares equal to
        // null.
        Wait(7f);
        Assert.True(bot == null);
    }

    [Fact]
    public void Job10_MatchButtonsChangeWeaponAndCarAndRestart()
    {
        StartLevel(0, 0, 0);
        // WeaponBTN4 swaps the minigun for rocket1 on the player's car.
        Send("WeaponBTN4", "ChangeWeapon");
        Assert.True(Player.GetComponent<CarCharacteristics>().rocket1.activeSelf);
        Assert.False(Player.GetComponent<CarCharacteristics>().minigun.activeSelf);

        // The car is tipped onto its side at z = 90, and RestartCar must set it upright, z back to
        // 0. CloseInterface then hides the Interface object.
        Player.transform.rotation = Quaternion.Euler(0, 30, 90);
        Send("Dashboard", "RestartCar");
        Assert.Equal(0f, Player.transform.eulerAngles.z, 2);
        Send("Game", "CloseInterface");
        Assert.False(Find("Interface").activeSelf);

        // ChangeCar reloads the scene: after the extra frame a new Main3D exists, the player is
        // Car3 and 3 is saved as the current car.
        Main3D before = Main3D.Instance;
        Send("CarBTN3", "ChangeCar");
        EngineHost.Frame();
        Assert.False(before == Main3D.Instance);
        Assert.Equal("Car3", Player.name);
        Assert.Equal(3, PlayerPrefs.GetInt(Prefs.currentCar));

        before = Main3D.Instance;
        // The test button's RESTART reloads the level, again replacing Main3D but staying in
        // Desert.
        Send("TESTBTN", "RESTART");
        EngineHost.Frame();
        Assert.False(before == Main3D.Instance);
        Assert.Equal("Desert", Scene);
    }

    [Fact]
    public void Job11_HealthPickupRestoresHealthAndFreesItsSlot()
    {
        StartLevel();
        FreezeBots();
        // With bots frozen, 10.1 seconds in, exactly one health pickup exists, and its slot is
        // marked taken.
        Wait(10.1f);
        HealthRecovery pickup = Object.FindObjectsOfType<HealthRecovery>().Single();
        Assert.False(pickup._position.isEmpty);
        // After 300 damage, putting the player on the pickup must restore armor to maxHealth
        // within 0.1 seconds. The pickup is then destroyed and every slot is free again.
        Player.GetComponent<Health>().TakeDamage(300f);
        Player.transform.position = pickup.transform.position;
        Wait(0.1f);
        Assert.Equal(Player.GetComponent<Health>().maxHealth, Player.GetComponent<CarCharacteristics>().armor);
        Assert.True(pickup == null);
        Assert.True(Object.FindObjectsOfType<HealthPosition>().All(p => p.isEmpty));
    }

    [Fact]
    public void Job12_MatchEndsWhenTheTimeRunsOut()
    {
        // The timer starts from the level's 40 and shows 39 after one second.
        StartLevel();
        Wait(1f);
        Assert.Equal("39", Dashboard.Instance.activeTimerLabel.text);
        // Setting the kill count to the goal of 3 before time runs out earns the bonus: 1000 + 500
        // = 1500, and level 1 unlocks.
        Dashboard.Instance.countEnemiesKillInCurrentLevel = 3;
        Wait(39.1f);
        Assert.True(OverGame.isOverGame);
        Assert.Equal("0", Dashboard.Instance.activeTimerLabel.text);
        float armor = Player.GetComponent<CarCharacteristics>().armor;
        // Once the game is over, damage no longer lowers armor.
        Player.GetComponent<Health>().TakeDamage(100f);
        Assert.Equal(armor, Player.GetComponent<CarCharacteristics>().armor);
        Assert.Equal(1500, Characteristics.GetMoney());
        Assert.False(LevelDataManager.Instance.levelList[1].isLockLevel);
        // About 3 seconds after the end the game is back in the garage.
        Wait(3.1f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void Job13_SettingsSetTheMixersAndSaveTheVolumes()
    {
        // A music volume of 0.1 saved before the game starts must appear on the settings slider.
        PlayerPrefs.SetFloat(Prefs.musicVolume, 0.1f);
        StartGame();
        Send("Settings", "OpenSettings");
        Assert.Equal(0.1f, Find("MusicSlider").GetComponent<Slider>().value);
        Assert.Equal("Music", Text("MusicLabel"));
        // The sound slider is set by assigning its value, and one frame passes before the mixers
        // are read.
        Find("SoundSlider").GetComponent<Slider>().value = 1f;
        EngineHost.Frame();
        AudioController.Instance._musicMixer.audioMixer.GetFloat("musicVolume", out float music);
        AudioController.Instance._soundMixer.audioMixer.GetFloat("soundVolume", out float sound);
        // The music mixer must hold -20 for the saved 0.1, and the sound mixer 0 for the new value
        // 1.
        Assert.Equal(-20f, music, 3);
        Assert.Equal(0f, sound, 3);
        // Closing settings saves the sound volume of 1.
        Send("Settings", "CloseSettings");
        Assert.Equal(1f, PlayerPrefs.GetFloat(Prefs.soundVolume));
        bool auto = Characteristics.isAutoDrive;
        // AutomaticDrive flips the static auto-drive flag, whichever way it started.
        Send("Settings", "AutomaticDrive");
        Assert.NotEqual(auto, Characteristics.isAutoDrive);
    }

    [Fact]
    public void Job14_NicknameAndIconAreSaved()
    {
        StartGame();
        // With no saved nickname the label reads Player.
        Assert.Equal("Player", Text("NickLabel"));
        Send("NickName", "OpenNickNameWindow");
        // Icon 2 is saved, and the Chosen marker moves to it from icon 0.
        Send("NickIcon2", "ChangeIcon");
        Assert.Equal(2, PlayerPrefs.GetInt(Prefs.nickIcons));
        Assert.True(Find("NickIcon2/Chosen").activeSelf);
        Assert.False(Find("NickIcon0/Chosen").activeSelf);
        // The typed name is set in the input field, and after the window closes both the label and
        // the saved nickName read Racer.
        Find("NickInput").GetComponent<InputField>().text = "Racer";
        Send("NickName", "CloseNickNameWindow");
        Assert.Equal("Racer", Text("NickLabel"));
        Assert.Equal("Racer", PlayerPrefs.GetString(Prefs.nickName));
    }

    [Fact]
    public void Job15_LeaderboardRanksThePlayerAmongRivals()
    {
        // 150 lifetime kills are saved before the game starts, so the player is ranked among the
        // rivals.
        PlayerPrefs.SetInt(Prefs.allKillEnemiesCount, 150);
        StartGame();
        Send("LeaderboardMain", "OpenLeaderboard");
        LeaderboardItem[] rows = Find("LeaderboardList").transform.Cast<Transform>().Select(t => t.GetComponent<LeaderboardItem>()).ToArray();
        // 33 rows must be sorted by kills, highest first, with one row flagged as the player,
        // showing the name Player and its highlight.
        Assert.Equal(33, rows.Length);
        int[] kills = rows.Select(r => int.Parse(r.killLabel.text)).ToArray();
        Assert.Equal(kills.OrderByDescending(k => k), kills);
        LeaderboardItem me = rows.Single(r => r.player);
        Assert.Equal("Player", me.nameLabel.text);
        Assert.True(me.playerBack.activeSelf);
        // Row 0 has its back image off and row 1 has it on.
        Assert.False(rows[0].back.GetComponent<Image>().enabled);
        Assert.True(rows[1].back.GetComponent<Image>().enabled);
        // After 0.3 seconds the list scrolls to the player. An id below 8 keeps the top, 1, and
        // any other id gives 1 - (id + 1) / 33, so id 20 gives 1 - 21/33 ≈ 0.364.
        Wait(0.3f);
        float expected = me.id < 8 ? 1f : 1f - (me.id + 1) / 33f;
        Assert.Equal(expected, Find("Scroll").GetComponent<ScrollRect>().verticalNormalizedPosition, 3);
    }

    [Fact]
    public void Job16_NoAdsOfferShowsAndBuyingIsNotPaid()
    {
        // Closing settings for the first time opens the no-ads offer, titled Special offer.
        StartGame();
        Send("Settings", "OpenSettings");
        Send("Settings", "CloseSettings");
        Assert.True(Find("NoAdsWindow").activeSelf);
        Assert.Equal("Special offer", Text("OfferTitle"));
        // Half a second in, the offer image's alpha must be neither near clear nor fully opaque,
        // somewhere from 0.1 to 0.9.
        Wait(0.5f);
        Assert.InRange(Find("OfferImage").GetComponent<Image>().color.a, 0.1f, 0.9f);
        // Buying is not paid for here: after ClickBuy the saved cars still include a locked one.
        Send("NoAdsWindow", "ClickBuy");
        Assert.Contains("\"isLock\":true", PlayerPrefs.GetString("CarData"));
        Send("NoAdsWindow", "CloseNoAdsWindow");
        Assert.False(Find("NoAdsWindow").activeSelf);
        // After closing, the interstitial is not loaded, and a second settings round trip does not
        // bring the offer back.
        Assert.False(GoogleMobileAdsDemoScript.Instance.interstitial.IsLoaded());
        Send("Settings", "OpenSettings");
        Send("Settings", "CloseSettings");
        Assert.False(Find("NoAdsWindow").activeSelf);
    }

    [Fact]
    public void Job17_TenCheatTapsAddMoney()
    {
        StartGame();
        // Nine presses leave the money at 1000. The tenth adds ten million, 1000 + 10000000 =
        // 10001000, while locked cars stay locked.
        for (int i = 0; i < 9; i++) Send("Cheat", "OnPress", true);
        Assert.Equal(1000, Characteristics.GetMoney());
        Send("Cheat", "OnPress", true);
        Assert.Equal(10001000, Characteristics.GetMoney());
        Assert.Contains("\"isLock\":true", PlayerPrefs.GetString("CarData"));
    }

    [Fact]
    public void Job18_DragTurnsCameraAndPodiumThenTheySpin()
    {
        StartGame();
        Transform cam = Find("GarageCamera").transform, podium = Find("Podium").transform;
        // Mouse X is held at 1 while both drag areas are pressed for half a second, then set back
        // to 0.
        EngineHost.SetAxis("Mouse X", 1f);
        Send("MoveCam", "OnPress", true);
        Send("MovePodium", "OnPress", true);
        Wait(0.5f);
        EngineHost.SetAxis("Mouse X", 0f);
        float camY = cam.eulerAngles.y, podiumZ = podium.eulerAngles.z;
        // The camera turns to a y from 5 to 180, while the podium turns the other way. eulerAngles
        // reads a turn of -20 as 340, hence the 180 to 355 range.
        Assert.InRange(camY, 5f, 180f);
        Assert.InRange(podiumZ, 180f, 355f);
        Send("MoveCam", "OnPress", false);
        Send("MovePodium", "OnPress", false);
        // After release both keep turning, so two seconds later neither angle matches the one
        // recorded.
        Wait(2f);
        Assert.NotEqual(camY, cam.eulerAngles.y);
        Assert.NotEqual(podiumZ, podium.eulerAngles.z);
    }

    [Fact]
    public void Job19_SmallParts()
    {
        // On a 2400 by 1080 screen the canvas scaler's match is 1, the height end. The screen
        // returns to 1920 by 1080 before anything else runs.
        EngineHost.SetScreen(2400, 1080);
        StartGame();
        Assert.Equal(1f, Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
        EngineHost.SetScreen(1920, 1080);
        // The garage has no AndroidOnly object, and the floor uses the host's blank material.
        Assert.True(EngineHost.Find("AndroidOnly") == null);
        Assert.Same(Host.blankMaterial, Find("Floor").GetComponent<MeshRenderer>().material);
        // Prices are grouped in threes with spaces, 1234567 giving 1 234 567, and 0 stays 0. RU
        // text uses the host's Arial font.
        Assert.Equal("1 234 567", ConvertPrice(1234567));
        Assert.Equal("0", ConvertPrice(0));
        Assert.Same(Host.arialFont, FontSelector.GetFont("RU"));

        StartLevel();
        GameObject bot = FirstBot;
        Freeze(bot);
        // A spark instance must be gone within 0.6 seconds. An explosion 2 units behind the frozen
        // bot, at z - 2, gives it a positive z velocity after one frame.
        GameObject spark = Object.Instantiate(Host.sparkPrefab);
        Object.Instantiate(Host.explosionPrefab, bot.transform.position + new Vector3(0, 0, -2), Quaternion.identity);
        EngineHost.Frame();
        Assert.True(bot.GetComponent<Rigidbody>().velocity.z > 0);
        Wait(0.6f);
        Assert.True(spark == null);
    }

    /// <summary>
    /// Runs ConvertString.PriceLabel on a new object carrying a Text and returns that text trimmed,
    /// so leading or trailing spaces are not compared.
    /// </summary>
    static string ConvertPrice(int price)
    {
        GameObject label = new GameObject("PriceLabel");
        label.AddComponent<Text>();
        ConvertString.PriceLabel(label, price);
        return label.GetComponent<Text>().text.Trim();
    }
}
