/*
 * Covers the edge cases the job tests rest on: word-file parsing, saved data winning over
 * resources, the ends of the car and level lists, and who gets credit for kills. It also covers
 * bullet reuse, weapon timing, homing limits, bot behaviour, control flags, the side-tipped reset
 * and end-of-match rewards. Like JobTests, each test runs on GameTest's fresh state and moves time
 * only with frames and Wait, so each expected count or angle follows from where the test puts the
 * cars and how long it waits. BotFacingThePlayer prepares a single armed bot in front of the
 * player for the combat tests, reaching a private CarCharacteristics method by reflection.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Words_ParseQuotesRepeatsAndMissingFiles()
    {
        StartGame();
        // Registers a word file XX with an apostrophe inside a value, a repeated key, a line
        // without quotes and a second key.
        EngineHost.RegisterResource("WORDS/XX", new TextAsset("'a' = 'don't stop'\n'a' = 'second'\nno quotes\n'b' = 'x'"));
        Words.SetLocalization("XX");
        // The apostrophe stays part of the value, the first a wins over the repeat, the unquoted
        // line is skipped, and the keys come back in order as a then b.
        Assert.Equal("don't stop", Words.GetWords("a"));
        Assert.Equal("x", Words.GetWords("b"));
        Assert.Equal(new[] { "a", "b" }, Words.GetKeys());
        // A language with no file makes every lookup ERROR!, while undefined falls back to EN with
        // its English texts.
        Words.SetLocalization("ZZ");
        Assert.Equal("ERROR!", Words.GetWords("Hello"));
        Words.SetLocalization("undefined");
        Assert.Equal("EN", Words.GetLocalization());
        Assert.Equal("Hello!", Words.GetWords("Hello"));
    }

    [Fact]
    public void CarData_LaterRunsReadTheSavedCarsNotTheResources()
    {
        StartGame();
        // Edits the saved JSON directly: Rhino is renamed Saved, and the locked Viper becomes an
        // unlocked car named Bought.
        PlayerPrefs.SetString("CarData", PlayerPrefs.GetString("CarData").Replace("Rhino", "Saved").Replace("\"Viper\",\"isLock\":true", "\"Bought\",\"isLock\":false"));
        // An earlier session's object ids name no object in this one.
        foreach (string key in new[] { "CarData", "LevelData" })
            PlayerPrefs.SetString(key, Regex.Replace(PlayerPrefs.GetString(key), "\"instanceID\":\\d+", "\"instanceID\":0"));
        // LoadData reloads the host's resources before the garage loads again, so the saved names
        // showing proves PlayerPrefs wins. The resources themselves still name car 1 Viper.
        Host.LoadData();
        Load("MainMenu");
        Assert.Equal("Saved", Text("CarName"));
        // The saved list still gives exactly one active car on the podium.
        Assert.Single(Find("Podium").transform.Cast<Transform>(), t => t.name.StartsWith("GarageCar") && t.gameObject.activeSelf);
        // Level data, also rewritten with zeroed ids, still loads and shows Desert.
        Send("LevelChange", "OpenChangeLevel");
        Assert.Contains("LevelName: Desert", Screen());
        Send("MainMenu", "NextCar");
        Assert.Equal("Bought", Text("CarName"));
        Assert.False(Find("LockIcon").activeSelf);
        Assert.Equal("Viper", Host.cars.carList[1].nameCar);
    }

    [Fact]
    public void Garage_NextAndPrevStopAtTheEnds()
    {
        StartGame();
        // Prev on the first car stays on Rhino.
        Send("MainMenu", "PrevCar");
        Assert.Equal("Rhino", Text("CarName"));
        // Seven presses of Next end at Reaper with 5 saved as the current car, so the list ends at
        // index 5 and the last presses change nothing.
        for (int i = 0; i < 7; i++) Send("MainMenu", "NextCar");
        Assert.Equal("Reaper", Text("CarName"));
        Assert.Equal(5, PlayerPrefs.GetInt(Prefs.currentCar));
    }

    [Fact]
    public void BuyCar_WithTooLittleMoneyOpensNoMoneyAndKeepsTheLock()
    {
        StartGame();
        // Two presses of Next reach car 2, which the starting 1000 cannot buy. Confirming opens
        // the no-money window with its message and leaves both money and lock unchanged.
        Send("MainMenu", "NextCar");
        Send("MainMenu", "NextCar");
        Send("MainMenu", "OpenConfirmWindow");
        Send("ConfirmWindow", "Confirm");
        Assert.True(Find("NoMoneyWindow").activeSelf);
        Assert.Equal("Not enough money", Text("NoMoneyText"));
        Assert.Equal(1000, Characteristics.GetMoney());
        Assert.True(CarDataManager.Instance.carList[2].isLock);
        Assert.True(Find("LockIcon").activeSelf);
        // CloseWindow hides it again.
        Send("NoMoneyWindow", "CloseWindow");
        Assert.False(Find("NoMoneyWindow").activeSelf);
    }

    [Fact]
    public void LevelData_IdsPastTheListAreIgnored()
    {
        StartGame();
        // Id 99 is past the four levels: neither call adds entries or throws, and the level data
        // stays saved.
        LevelDataManager.Instance.UnlockLevel(99);
        LevelDataManager.Instance.PassedLevel(99);
        Assert.Equal(4, LevelDataManager.Instance.levelList.Count);
        Assert.True(PlayerPrefs.HasKey("LevelData"));
    }

    [Fact]
    public void LevelChange_DescribesLockedTakenAndComingSoonLevels()
    {
        // Level 0's bonus is marked taken before the start, so the garage description says so at
        // once.
        PlayerPrefs.SetInt(Prefs.bonusDisable + "0", 1);
        StartGame();
        Assert.Equal("Bonus already taken", Text("Description"));
        Send("LevelChange", "OpenChangeLevel");
        // Card 2 is locked: its description names the 2 kills needed on the previous level, and
        // StartGame stays in the garage.
        Send("LevelCard2", "ClickLevelItem");
        Assert.Equal("Destroy 2 enemies on the previous level to open it", Text("Description"));
        Send("LevelChange", "StartGame");
        Assert.Equal("MainMenu", Scene);
        // Card 4 is coming soon, shows its marker, and also refuses to start.
        Send("LevelCard4", "ClickLevelItem");
        Assert.Equal("Coming soon", Text("Description"));
        Assert.True(Find("LevelCard4/ComingSoon").activeSelf);
        Send("LevelChange", "StartGame");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void Health_CountsOnlyThePlayersKillsAndRespawnsThePlayer()
    {
        StartLevel();
        GameObject[] bots = Bots;
        // Bot 0 killed by bot 1 is destroyed but credited to no one.
        bots[0].GetComponent<Health>().TakeDamage(5000f, bots[1]);
        Assert.True(bots[0].GetComponent<Health>().isDestroy);
        Assert.Equal(0, Dashboard.Instance.countEnemiesKill);
        // Damage with no attacker kills bot 1 without adding to the saved lifetime kills.
        bots[1].GetComponent<Health>().TakeDamage(5000f);
        Assert.Equal(0, PlayerPrefs.GetInt(Prefs.allKillEnemiesCount));
        // The player killing bot 2 raises the level's kill count to 1.
        bots[2].GetComponent<Health>().TakeDamage(5000f, Player);
        Assert.Equal(1, Dashboard.Instance.countEnemiesKillInCurrentLevel);

        Health player = Player.GetComponent<Health>();
        // The player killed by bot 2 is destroyed with one death counted, and countEnemiesKill
        // reads 1.
        player.TakeDamage(50000f, bots[2]);
        Assert.True(player.isDestroy);
        Assert.Equal(1, Dashboard.Instance.deathPlayerCount);
        Assert.Equal(1, Dashboard.Instance.countEnemiesKill);
        // 3.1 seconds later the player is back, no longer destroyed, with armor at maxHealth.
        Wait(3.1f);
        Assert.False(player.isDestroy);
        Assert.Equal(player.maxHealth, Player.GetComponent<CarCharacteristics>().armor);
    }

    [Fact]
    public void Bullets_SpentOnesAreReused()
    {
        StartLevel();
        // Bots are frozen and parked at (50, 0, -50), so the single shot fired after 2.2 seconds
        // meets none of them.
        foreach (GameObject bot in FreezeBots()) bot.transform.position = new Vector3(50, 0, -50);
        Wait(2.2f);
        Send("FireButton", "OnPress", true);
        Send("FireButton", "OnPress", false);
        // Records the pool size once one tap has fired exactly one bullet.
        int pooled = Weapon.Instance.BarObject.Count;
        bullet shot = Object.FindObjectsOfType<bullet>().Single();
        // Its own car's body does not stop it or take damage.
        float armor = Player.GetComponent<CarCharacteristics>().armor;
        // The bullet is moved 2 units behind the player's position, into its own car. A frame
        // later it must still be active, with the player's armor unchanged.
        shot.transform.position = Player.transform.position - Player.transform.forward * 2f;
        EngineHost.Frame();
        Assert.True(shot.gameObject.activeSelf);
        Assert.Equal(armor, Player.GetComponent<CarCharacteristics>().armor);
        // After 2.2 more seconds the bullet is inactive. FindObjectsOfType returns only active
        // objects, so the list is empty.
        Wait(2.2f);
        Assert.Empty(Object.FindObjectsOfType<bullet>());
        // The big gun reuses the spent bullet with its own damage.
        Send("WeaponBTN1", "ChangeWeapon");
        Send("FireButton", "OnPress", true);
        Send("FireButton", "OnPress", false);
        // The big gun's shot is the same bullet object, now carrying the big gun's damage, and the
        // pool has not grown.
        Assert.Same(shot, Object.FindObjectsOfType<bullet>().Single());
        Assert.Equal(Player.GetComponent<CarCharacteristics>().bigGun.GetComponent<Gun>().damageBullet, shot.damageBullet);
        Assert.Equal(pooled, Weapon.Instance.BarObject.Count);
    }

    [Fact]
    public void Guns_RPKFiresFourThenReloadsAndMachinegunSpinsUp()
    {
        // Weapon 5 held for 2 seconds has launched 4 rockets. 2.5 seconds later, after a reload, 5
        // to 8 exist.
        StartLevel(0, 0, 5);
        FreezeBots();
        Send("FireButton", "OnPress", true);
        Wait(2f);
        Assert.Equal(4, Object.FindObjectsOfType<RocketBullet>().Length);
        Wait(2.5f);
        Assert.InRange(Object.FindObjectsOfType<RocketBullet>().Length, 5, 8);

        // Weapon 7 must fire nothing during 45 frames of holding, but bullets appear within the
        // next 0.2 seconds.
        Send("WeaponBTN7", "ChangeWeapon");
        Send("FireButton", "OnPress", true);
        for (int i = 0; i < 45; i++) EngineHost.Frame();
        Assert.Empty(Object.FindObjectsOfType<bullet>());
        Wait(0.2f);
        Assert.NotEmpty(Object.FindObjectsOfType<bullet>());
    }

    [Fact]
    public void Homing_LocksOnlyWithin70UnitsAnd40Degrees()
    {
        StartLevel(0, 0, 9);
        // All bots are parked at z = -60, so only those moved forward come into view.
        GameObject[] bots = FreezeBots();
        foreach (GameObject bot in bots) bot.transform.position = new Vector3(0, 0, -60);
        SelfGuidedWeapon guided = Player.GetComponent<CarCharacteristics>().selfGuidedRocket.GetComponent<SelfGuidedWeapon>();
        Image aim = Find("Aim").GetComponent<Image>();

        // Two in sight lock no sooner than one.
        bots[0].transform.position = new Vector3(0, 0, 40);
        bots[1].transform.position = new Vector3(5, 0, 40);
        // After 2.5 seconds with two bots side by side 40 ahead, the aim still shows the default
        // sprite.
        Wait(2.5f);
        Assert.Same(AIMPosition.Instance.deafaultTarget, aim.sprite);
        bots[1].transform.position = new Vector3(0, 0, -60);
        // At z = 75 the only bot in view is past 70 units, so 4.5 seconds bring no target.
        bots[0].transform.position = new Vector3(0, 0, 75);
        Wait(4.5f);
        Assert.Null(guided.SingleTarget);
        // At (45, 0, 40) it is about 60 units away but atan(45/40) ≈ 48 degrees off the z axis, so
        // still no lock.
        bots[0].transform.position = new Vector3(45, 0, 40);
        Wait(4.5f);
        Assert.Null(guided.SingleTarget);
        // At (10, 0, 40) it is about 41 units away and 14 degrees off, so it locks: the captured
        // sprite shows and the aim root is active.
        bots[0].transform.position = new Vector3(10, 0, 40);
        Wait(4.5f);
        Assert.Same(bots[0], guided.SingleTarget);
        Assert.Same(AIMPosition.Instance.capturedTarget, aim.sprite);
        Assert.True(Find("AimRoot").activeSelf);

        // Firing gives the one guided missile the locked bot as its Target and resets the aim
        // sprite.
        Send("FireButton", "OnPress", true);
        Assert.Same(bots[0].transform, Object.FindObjectsOfType<csGuidedMissile>().Single().Target);
        Assert.Same(AIMPosition.Instance.deafaultTarget, aim.sprite);
    }

    [Fact]
    public void Combat_BotsShootThePlayerAndFlashesFollowTheButton()
    {
        StartLevel();
        // A bot with weapon 1 facing the player from 20 units lowers the player's armor within a
        // second without crediting a kill.
        GameObject bot = BotFacingThePlayer(20, 1);
        float armor = Player.GetComponent<CarCharacteristics>().armor;
        Wait(1f);
        Assert.True(Player.GetComponent<CarCharacteristics>().armor < armor);
        Assert.Equal(0, Dashboard.Instance.countEnemiesKill);
        // The bot's big-gun flash is on while it fires and off one frame after the player is moved
        // out of its line.
        GameObject botFlash = bot.GetComponent<CarCharacteristics>().bigGun.GetComponent<BigGun>().curentFlashes;
        Assert.True(botFlash.activeSelf);
        Player.transform.position = new Vector3(-50, 0, 50);
        EngineHost.Frame();
        Assert.False(botFlash.activeSelf);
        Player.transform.position = Vector3.zero;

        // The player's minigun flash follows the fire button: on while pressed, off once released.
        GameObject flash = Player.GetComponent<CarCharacteristics>().minigun.GetComponent<Minigun>().curentFlashes;
        Send("FireButton", "OnPress", true);
        Assert.True(flash.activeSelf);
        Send("FireButton", "OnPress", false);
        Assert.False(flash.activeSelf);
    }

    [Fact]
    public void Bots_FlamesStopWhenTheTargetLeaves()
    {
        StartLevel();
        // A bot with weapon 3 at 8 units plays its flame sound, which stops within 0.1 seconds of
        // the player moving away.
        GameObject bot = BotFacingThePlayer(8, 3);
        Wait(0.5f);
        AudioSource flames = bot.GetComponent<CarCharacteristics>().firegun.GetComponent<Firegun>().firegunSource;
        Assert.True(flames.isPlaying);
        Player.transform.position = new Vector3(-50, 0, 50);
        Wait(0.1f);
        Assert.False(flames.isPlaying);
    }

    [Fact]
    public void Bots_ChaseOtherCarsAsWellAsThePlayer()
    {
        StartLevel();
        GameObject bot = FirstBot;
        RCC_AICarController ai = bot.GetComponent<RCC_AICarController>();
        bool chasedABot = false;
        // FindTarget is called up to 200 times until the chase target is another bot, so a single
        // pick of a bot passes.
        for (int i = 0; i < 200 && !chasedABot; i++)
        {
            bot.GetComponent<AI_myController>().FindTarget();
            chasedABot = Bots.Any(other => other != bot && other.transform == ai.targetChase);
        }
        Assert.True(chasedABot);
    }

    /// <summary>The first bot, its engine off, facing the player from the distance ahead with the bot weapon; the others frozen far off.</summary>
    static GameObject BotFacingThePlayer(float distance, int weapon)
    {
        GameObject bot = FirstBot;
        // Every bot but the first is frozen and parked at (50, 0, -50).
        foreach (GameObject other in Bots.Skip(1)) { Freeze(other); other.transform.position = new Vector3(50, 0, -50); }
        // The first bot only loses its engine; dontShoot stays false, so it can still fire.
        bot.GetComponent<RCC_CarControllerV3>().KillEngine();
        bot.transform.position = new Vector3(0, 0, distance);
        // LookRotation(Vector3.back) turns it to face -z, toward the origin.
        bot.transform.rotation = Quaternion.LookRotation(Vector3.back);
        // ChangeMainWeaponOnBot is private, so it is invoked by reflection with the weapon index.
        typeof(CarCharacteristics).GetMethod("ChangeMainWeaponOnBot", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bot.GetComponent<CarCharacteristics>(), new object[] { weapon });
        return bot;
    }

    /// <summary>
    /// Each case is car then weapon: weapons 2, 3, 8 and 10 on car 0, and weapon 10 also on cars 2
    /// and 3.
    /// </summary>
    [Theory]
    [InlineData(0, 2)]
    [InlineData(0, 3)]
    [InlineData(0, 8)]
    [InlineData(0, 10)]
    [InlineData(2, 10)]
    [InlineData(3, 10)]
    public void ContactWeapons_DamageABotInReachWhileFireIsHeld(int car, int weapon)
    {
        StartLevel(0, car, weapon);
        GameObject bot = FirstBot;
        FreezeBots();
        // The first bot is parked 5 units ahead, and a second passes before its armor is read.
        bot.transform.position = new Vector3(0, 0, 5);
        Wait(1f);
        float armor = bot.GetComponent<CarCharacteristics>().armor;
        // Holding fire for a second must lower the armor, and after release the next second must
        // leave it unchanged, so damage stops with the button.
        Send("FireButton", "OnPress", true);
        Wait(1f);
        Send("FireButton", "OnPress", false);
        Assert.True(bot.GetComponent<CarCharacteristics>().armor < armor);
        armor = bot.GetComponent<CarCharacteristics>().armor;
        Wait(1f);
        Assert.Equal(armor, bot.GetComponent<CarCharacteristics>().armor);
    }

    [Fact]
    public void Specials_ShockwaveStallsBotsAndMineExplodesUnderOne()
    {
        // Car 1 with weapon 10: one tap at the bot, its engine running 10 units ahead, stalls the
        // engine and pushes the bot toward +z. 2.1 seconds later the engine runs again.
        StartLevel(0, 1, 10);
        GameObject bot = FirstBot;
        FreezeBots();
        bot.GetComponent<RCC_CarControllerV3>().StartEngine();
        bot.transform.position = new Vector3(0, 0, 10);
        Send("FireButton", "OnPress", true);
        Send("FireButton", "OnPress", false);
        Assert.False(bot.GetComponent<RCC_CarControllerV3>().engineRunning);
        Assert.True(bot.GetComponent<Rigidbody>().velocity.z > 0);
        Wait(2.1f);
        Assert.True(bot.GetComponent<RCC_CarControllerV3>().engineRunning);

        // Weapon 6 lays a single mine. After 1.1 seconds the frozen bot is put on it, and within
        // 0.1 seconds the mine is gone and an Explosion exists.
        Send("WeaponBTN6", "ChangeWeapon");
        Send("FireButton", "OnPress", true);
        Send("FireButton", "OnPress", false);
        MineObject mine = Object.FindObjectsOfType<MineObject>().Single();
        Freeze(bot);
        Wait(1.1f);
        bot.transform.position = mine.transform.position;
        Wait(0.1f);
        Assert.True(mine == null);
        Assert.NotEmpty(Object.FindObjectsOfType<Explosion>());
    }

    [Fact]
    public void HealthPickups_NoneWhileEverySlotIsTaken()
    {
        StartLevel();
        // With every slot marked taken, no pickup spawns in 10.5 seconds.
        foreach (HealthPosition slot in Object.FindObjectsOfType<HealthPosition>()) slot.isEmpty = false;
        Wait(10.5f);
        Assert.Empty(Object.FindObjectsOfType<HealthRecovery>());
        // Freeing slot 1 brings a pickup in exactly that slot within 10 seconds.
        Object.FindObjectsOfType<HealthPosition>()[1].isEmpty = true;
        Wait(10f);
        Assert.Same(Object.FindObjectsOfType<HealthPosition>()[1], Object.FindObjectsOfType<HealthRecovery>().Single()._position);
    }

    [Fact]
    public void Controls_FlagsFollowTheScheme()
    {
        StartLevel();
        Controls controls = Find("Controls").GetComponent<Controls>();
        // The level starts with the joystick flag set.
        Assert.True(Controls.isJoistick);
        // Choosing 3 from the pause menu clears the joystick flag, saves 3, scales its button to
        // 1.1 and shows Scheme3 instead of Scheme0.
        controls.ChangeControlOnPauseId(3);
        Assert.False(Controls.isJoistick);
        Assert.Equal(3, PlayerPrefs.GetInt(Prefs.activeControl));
        Assert.Equal(1.1f, Find("ControlBTN3").transform.localScale.x, 3);
        Assert.True(Find("Scheme3").activeSelf);
        Assert.False(Find("Scheme0").activeSelf);
        // Stepping on sets autogas, the next step sets the joystick flag with autogas off, and the
        // third step shows Scheme0.
        controls.ChangeControl();
        Assert.True(Controls.autogas);
        controls.ChangeControl();
        Assert.True(Controls.isJoistick);
        Assert.False(Controls.autogas);
        controls.ChangeControl();
        Assert.True(Find("Scheme0").activeSelf);
    }

    [Fact]
    public void Health_OnlyFiveSecondsOnTheSideInARowResetTheCar()
    {
        StartLevel();
        FreezeBots();
        // Three seconds on the side, a 0.1 second upright break, then three more: the car is still
        // at z = 90 because the break restarted the count.
        Quaternion side = Quaternion.Euler(0, 0, 90);
        Player.transform.rotation = side;
        Wait(3f);
        Player.transform.rotation = Quaternion.identity;
        Wait(0.1f);
        Player.transform.rotation = side;
        Wait(3f);
        Assert.Equal(90f, Player.transform.eulerAngles.z, 2);
        // 2.1 more seconds makes 5.1 in a row, past five, and the car is set upright.
        Wait(2.1f);
        Assert.Equal(0f, Player.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void OverGame_PaysTheBonusOnceAndUnlocksOnlyWithEnoughKills()
    {
        StartLevel();
        // With 1 kill, under the goal of 3, the match ends within 41 seconds with no bonus and
        // level 1 still locked. 3 more seconds return to the garage before the replay.
        Dashboard.Instance.countEnemiesKillInCurrentLevel = 1;
        Wait(41f);
        Assert.Equal(1000, Characteristics.GetMoney());
        Assert.True(LevelDataManager.Instance.levelList[1].isLockLevel);
        Wait(3f);

        // A replay with 3 kills pays 500, 1000 + 500 = 1500, saves bonusDisable0 as 1 and unlocks
        // level 1.
        Load("Desert");
        Dashboard.Instance.countEnemiesKillInCurrentLevel = 3;
        Wait(41f);
        Assert.Equal(1500, Characteristics.GetMoney());
        Assert.Equal(1, PlayerPrefs.GetInt(Prefs.bonusDisable + "0"));
        Assert.False(LevelDataManager.Instance.levelList[1].isLockLevel);

        // A third run, even with 5 kills, adds nothing once the bonus flag is saved.
        Load("Desert");
        Dashboard.Instance.countEnemiesKillInCurrentLevel = 5;
        Wait(41f);
        Assert.Equal(1500, Characteristics.GetMoney());
    }
}
