// The host's part of Unity's editor: the blank art and the placeholder prefabs the game loads or
// instantiates, built in the same order on every run so their instance ids (kept in CarData) match.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Shared blank assets set at the start of BuildAssets. The helpers below and every prefab and
    /// scene builder read them, so they are null until that build has run.
    /// </summary>
    public static Font arialFont, designerFont;
    public static Sprite blankSprite;
    public static Material blankMaterial, blackMaterial;
    public static AudioClip blankClip;
    public static AudioMixerGroup soundMixer, musicMixer;
    /// <summary>
    /// Prefab templates built once in BuildAssets. The car and scene builders store these same
    /// GameObject references in component fields.
    /// </summary>
    public static GameObject bulletPrefab, rocketPrefab, minePrefab, explosionPrefab, sparkPrefab, smokePrefab, flashPrefab,
        healthPickupPrefab, healthBarPrefab, leaderboardRowPrefab;
    /// <summary>
    /// Created empty in BuildAssets and filled from JSON by LoadData; each later reload writes into
    /// these same two objects.
    /// </summary>
    public static CarInformationList cars;
    public static LevelInformationList levels;
    /// <summary>
    /// Guard for Init. It is set before any building starts.
    /// </summary>
    static bool ready;

    /// <summary>Builds the assets and prefabs and registers the scenes, once per process.</summary>
    public static void Init()
    {
        // The flag is set before EngineHost.BuildAssets and RegisterScenes are called, so a second
        // or nested call to Init returns here instead of building everything twice.
        if (ready) return;
        ready = true;
        EngineHost.BuildAssets(BuildAssets);
        // RegisterScenes walks levels.levelList, which BuildAssets creates and fills, so it comes
        // after the asset build.
        RegisterScenes();
    }

    // Helpers that the scene builders share.
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        // A null parent leaves the object at the root. The local position is set after parenting,
        // so the object sits at its parent's origin.
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = Vector3.zero;
        g.SetActive(active);
        return g;
    }
    public static GameObject Go(string name, Transform parent, Vector3 localPosition, bool active = true)
    {
        // Reuses the basic overload, then replaces its zero position with the given one.
        GameObject g = Go(name, parent, active);
        g.transform.localPosition = localPosition;
        return g;
    }
    public static Text Label(string name, Transform parent, string text = "")
    {
        // The text defaults to empty, so the label is blank until a component writes to it.
        Text t = Go(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }
    public static Image Img(string name, Transform parent)
    {
        Image i = Go(name, parent).AddComponent<Image>();
        // Reads blankSprite, so calling it before BuildAssets assigns that field leaves the image
        // without a sprite.
        i.sprite = blankSprite;
        return i;
    }
    public static AudioSource Sound(GameObject g) { return g.AddComponent<AudioSource>(); }
    /// <summary>
    /// Every entry is the same blankClip; for example, Clips(2) returns a two-item list whose
    /// entries are both blankClip.
    /// </summary>
    public static List<AudioClip> Clips(int n) { List<AudioClip> l = new List<AudioClip>(); for (int i = 0; i < n; i++) l.Add(blankClip); return l; }
    public static ParticleSystem Particles(string name, Transform parent) { return Go(name, parent).AddComponent<ParticleSystem>(); }
    /// <summary>
    /// Adds a collider of type T to g and sets its radius, trigger flag and enabled state. The
    /// weapon contacts use trigger = true with enabled = false, and the car body and mine use
    /// trigger = false.
    /// </summary>
    public static T Hitbox<T>(GameObject g, float radius, bool trigger, bool enabled = true) where T : Collider
    {
        T c = g.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        c.enabled = enabled;
        return c;
    }

    /// <summary>
    /// Makes a named in-memory object with the parameterless constructor; nothing is read from
    /// disk.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

    /// <summary>
    /// Order matters: the blank assets come first because the helpers read them, and the spark and
    /// explosion prefabs are built before the bullet and the mine, which store references to them.
    /// </summary>
    static void BuildAssets()
    {
        arialFont = Asset<Font>("Arial");
        designerFont = Asset<Font>("Designer");
        blankSprite = Asset<Sprite>("Blank");
        blankMaterial = Asset<Material>("Blank");
        blackMaterial = Asset<Material>("Black");
        blankClip = Asset<AudioClip>("Blank");
        soundMixer = new AudioMixerGroup { name = "Sound", audioMixer = Asset<AudioMixer>("SoundMixer") };
        musicMixer = new AudioMixerGroup { name = "Music", audioMixer = Asset<AudioMixer>("MusicMixer") };

        sparkPrefab = Go("Spark");
        sparkPrefab.AddComponent<Spark>();
        Sound(sparkPrefab);
        smokePrefab = Go("Smoke");
        smokePrefab.AddComponent<ParticleSystem>();
        flashPrefab = Go("Flash");
        flashPrefab.AddComponent<ParticleSystem>();
        explosionPrefab = Go("Explosion");
        Sound(explosionPrefab);
        explosionPrefab.AddComponent<Explosion>().sounds = Clips(1);

        bulletPrefab = Go("Bullet");
        bulletPrefab.layer = 10;
        Hitbox<BoxCollider>(bulletPrefab, 0.3f, true);
        bullet b = bulletPrefab.AddComponent<bullet>();
        b.timeToLiveBullet = 2f;
        // All three impact sparks point at the one spark prefab.
        b.spark = b.sparkInpactSand = b.sparkInpactStone = sparkPrefab;
        b.metallSoundsSparks = Clips(1);
        b.sandSoundsSparks = Clips(1);
        b.stoneSoundsSparks = Clips(1);

        rocketPrefab = Go("Rocket");
        rocketPrefab.AddComponent<RocketBullet>();
        rocketPrefab.AddComponent<csGuidedMissile>();

        minePrefab = Go("MineObject");
        Hitbox<BoxCollider>(minePrefab, 0.5f, false);
        // The mine's explosion is the explosion prefab built above, so that prefab must exist
        // first.
        minePrefab.AddComponent<MineObject>().explosion = explosionPrefab;

        healthBarPrefab = Go("HealthBar");
        healthBarPrefab.AddComponent<Image>();
        // The child named "health" is the bar's inner image; Level gives the dashboard's player
        // bar a child with the same name.
        Img("health", healthBarPrefab.transform);

        healthPickupPrefab = Go("HealthPickup");
        GameObject recovery = Go("Recovery", healthPickupPrefab.transform);
        Hitbox<BoxCollider>(recovery, 1.5f, true);
        // HealthRecovery's root is an empty Model child under the trigger object, not the pickup's
        // top object.
        recovery.AddComponent<HealthRecovery>().root = Go("Model", recovery.transform);

        leaderboardRowPrefab = Go("LeaderboardRow");
        LeaderboardItem row = leaderboardRowPrefab.AddComponent<LeaderboardItem>();
        row.back = Img("Back", leaderboardRowPrefab.transform).gameObject;
        // PlayerBack starts inactive, while Back is an active image.
        row.playerBack = Go("PlayerBack", leaderboardRowPrefab.transform, false);
        row.idlabel = Label("RowRank", leaderboardRowPrefab.transform);
        row.nameLabel = Label("RowName", leaderboardRowPrefab.transform);
        row.killLabel = Label("RowKills", leaderboardRowPrefab.transform);

        // Both lists start empty. LoadData fills them before the per-car and per-level prefabs are
        // built from their entries.
        cars = ScriptableObject.CreateInstance<CarInformationList>();
        levels = ScriptableObject.CreateInstance<LevelInformationList>();
        // At this point menuPrefabs and levelCards are still empty, so the GivePrefabs call inside
        // LoadData assigns nothing; GivePrefabs is called again once the lists are built.
        LoadData();
        foreach (CarInformation car in cars.carList)
        {
            // Prefabs are added in carList order, so index i in menuPrefabs and gamePrefabs
            // belongs to carList[i] when GivePrefabs pairs them.
            menuPrefabs.Add(GarageCar(car.id));
            gamePrefabs.Add(MatchCar(car.id));
        }
        // A level whose sceneName is empty gets a coming-soon card, and RegisterScenes registers
        // no scene for it.
        for (int i = 0; i < levels.levelList.Count; i++) levelCards.Add(LevelCard(i, levels.levelList[i].sceneName == ""));
        GivePrefabs();
        // The lists are registered only after GivePrefabs, so their entries already carry their
        // prefabs.
        EngineHost.RegisterResource("CarInformationList", cars);
        EngineHost.RegisterResource("LevelInformationList", levels);
    }

    /// <summary>
    /// These lists outlive each LoadData call, so a reload gives the reread entries the prefabs
    /// built at startup rather than new ones.
    /// </summary>
    static readonly List<GameObject> menuPrefabs = new List<GameObject>(), gamePrefabs = new List<GameObject>(), levelCards = new List<GameObject>();

    /// <summary>
    /// (Re)reads the car and level data into their assets and gives them their prefabs. The game keeps
    /// the asset's lists on a first run and changes them, as it does in Unity until the app closes.
    /// </summary>
    public static void LoadData()
    {
        // Reads Resources/<type name>.json under the app's base directory; for example, cars reads
        // CarInformationList.json. FromJsonOverwrite writes into the existing objects, so the
        // static references stay valid.
        foreach (UnityEngine.Object data in new UnityEngine.Object[] { cars, levels })
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", data.GetType().Name + ".json")), data);
        // The prefab fields are set again after the overwrite, so the reread entries carry them.
        GivePrefabs();
    }

    static void GivePrefabs()
    {
        // Pairs entries by position. carList must hold at least as many entries as the prefabs
        // built at startup.
        for (int i = 0; i < menuPrefabs.Count; i++)
        {
            cars.carList[i].menuPrefab = menuPrefabs[i];
            cars.carList[i].gamePrefab = gamePrefabs[i];
        }
        // Uses the same positional pairing, with levelList indexed by card order.
        for (int i = 0; i < levelCards.Count; i++) levels.levelList[i].levelItem = levelCards[i];
    }

    static GameObject GarageCar(int id)
    {
        // The name carries the car id; for example, id 3 gives "GarageCar3".
        GameObject car = Go("GarageCar" + id);
        car.AddComponent<MeshRenderer>().material = blankMaterial;
        CarInMenu menu = car.AddComponent<CarInMenu>();
        // Adds one inactive placeholder per weapon slot, Weapon0 through Weapon10. Index w in
        // menu.weapons is slot w.
        for (int w = 0; w < WeaponCount; w++) menu.weapons.Add(Go("Weapon" + w, car.transform, false));
        return car;
    }

    static GameObject LevelCard(int id, bool comingSoon)
    {
        // The card name counts from 1 while _id counts from 0, so level index 0 becomes
        // "LevelCard1".
        GameObject card = Go("LevelCard" + (id + 1));
        card.AddComponent<Canvas>();
        card.AddComponent<GraphicRaycaster>();
        LevelItem item = card.AddComponent<LevelItem>();
        item._id = id;
        item.comingSoon = comingSoon;
        // All five state sprites share the blank sprite.
        item.activeSprite = item.noActiveSprite = item.lockedSprite = item.lockLevelShineSprite = item.unlockLevelShineSprite = blankSprite;
        item.bgImage = card.AddComponent<Image>();
        item.nameShineImage = Img("Shine", card.transform);
        item.darkImage = Img("Dark", card.transform);
        item.changeSprite = Go("Chosen", card.transform, false);
        item.levelNameLabel = Label("LevelName", card.transform);
        item.timeInfoLabel = Label("LevelTime", card.transform);
        item.comingSoonGameobject = Go("ComingSoon", card.transform, false);
        GameObject info = Go("KillInfo", card.transform);
        item.killEnemiesInfoPanel = info.AddComponent<KillEnemiesInfo>();
        item.killEnemiesInfoPanel.killLabel = Label("KillGoal", info.transform);
        return card;
    }
}
