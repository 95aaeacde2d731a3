// The placeholder match car: the components, children and weapons that CarCharacteristics, Health and the
// guns look up. Muzzles sit in front of the body's collider, mines drop behind it.
using UnityEngine;

public static partial class Host
{
    /// <summary>
    /// Number of weapon slots. The garage model, the menu's weapon grid and image list, and the
    /// level's weapon buttons each build this many.
    /// </summary>
    public const int WeaponCount = 11;
    /// <summary>
    /// Muzzle offset in the weapon's local space: 0.5 up and 3 ahead, in front of the body's
    /// collider.
    /// </summary>
    static readonly Vector3 Front = new Vector3(0, 0.5f, 3f);
    /// <summary>
    /// End point of each gun's first firing line, 20 units ahead at the muzzle's height.
    /// </summary>
    static readonly Vector3 Far = new Vector3(0, 0.5f, 20f);

    /// <summary>
    /// Builds an inactive child named after the weapon and adds T to it. It then sets the fields
    /// every Gun shares: a muzzle at Front, its end at Far, an inactive flash at Front and an
    /// AudioSource on the weapon itself. Flame and melee weapons pass a null bullet prefab and a
    /// bullet speed of 0.
    /// </summary>
    static T Gun<T>(GameObject car, string name, GameObject bulletPrefab, float speedAttack, float speedBullet, float damage) where T : Gun
    {
        // Every weapon starts inactive.
        GameObject w = Go(name, car.transform, false);
        T gun = w.AddComponent<T>();
        gun.bulletPrefab = bulletPrefab;
        gun.bulletStartFirstPosition = Go("Muzzle", w.transform, Front).transform;
        gun.bulletEndFirstPosition = Go("MuzzleEnd", w.transform, Far).transform;
        gun.speedAttack = speedAttack;
        gun.speedBullet = speedBullet;
        gun.damageBullet = damage;
        gun.curentFlashes = Go("Flash", w.transform, Front, false);
        // This one AudioSource is the only source the weapon object gets; several callers also
        // store it in a second field, such as rocketSource or firegunSource.
        gun.soundEffect = Sound(w);
        return gun;
    }

    /// <summary>
    /// Used by Firegun and SpecialCar1. It adds four particle systems for the flame and a trigger
    /// collider 5 units ahead, which starts disabled.
    /// </summary>
    static GameObject Flames(GameObject w, out ParticleSystem f0, out ParticleSystem f1, out ParticleSystem f2, out ParticleSystem f3)
    {
        f0 = Particles("Fire0", w.transform);
        f1 = Particles("Fire1", w.transform);
        f2 = Particles("Fire2", w.transform);
        f3 = Particles("Fire3", w.transform);
        GameObject flames = Go("FireCollider", w.transform, new Vector3(0, 0, 5));
        Hitbox<BoxCollider>(flames, 3f, true, false);
        flames.AddComponent<FireCollider>();
        return flames;
    }

    /// <summary>
    /// Places the blade 3 units ahead with a disabled trigger. Only SawSpecial and Drill are given
    /// the owning car and the sparks; any other T gets neither.
    /// </summary>
    static GameObject Blade<T>(string name, Transform parent, GameObject car) where T : MonoBehaviour
    {
        GameObject blade = Go(name, parent, new Vector3(0, 0, 3f));
        Hitbox<MeshCollider>(blade, 1.5f, true, false);
        T contact = blade.AddComponent<T>();
        ParticleSystem sparks = Particles("Sparks", blade.transform);
        if (contact is SawSpecial saw) { saw._parent = car; saw.sparks = sparks; }
        if (contact is Drill drill) { drill._parent = car; drill.sparks = sparks; }
        return blade;
    }

    static GameObject MatchCar(int id)
    {
        GameObject car = Go("Car" + id);
        // The body weighs 1500 on the Rigidbody.
        car.AddComponent<Rigidbody>().mass = 1500f;
        car.AddComponent<RCC_CarControllerV3>();
        // Both AI controllers are added disabled, so a built car starts under RCC_CarControllerV3
        // alone.
        car.AddComponent<RCC_AICarController>().enabled = false;
        car.AddComponent<AI_myController>().enabled = false;
        CarCharacteristics cc = car.AddComponent<CarCharacteristics>();
        Health health = car.AddComponent<Health>();

        // Among the colliders built for this car, Body is the only one that is not a trigger.
        // FindParent lets whatever touches it reach the root car.
        GameObject body = Go("Body", car.transform);
        Hitbox<MeshCollider>(body, 2f, false);
        body.AddComponent<FindParent>()._parent = car;
        health.carMesh = body.AddComponent<MeshRenderer>();
        health.carMesh.material = blankMaterial;
        cc.mainCollider = body;
        // These are empty children that exist only by name.
        Go("Navigator", car.transform);
        Go("Wheel Models", car.transform);
        Go("Wheel Colliders", car.transform);
        cc.redSphere = Go("RedSphere", car.transform, false);
        health.sliderHealthPrefab = healthBarPrefab;
        health.ExplosionEffect = explosionPrefab.transform;
        health.SmokeEffect = smokePrefab.transform;
        health.blackMaterial = blackMaterial;

        // The Minigun fires every 0.1 with bullet speed 150 and damage 25. The BigGun below trades
        // a slower 0.2 rate for damage 40.
        cc.minigun = Gun<Minigun>(car, "Minigun", bulletPrefab, 0.1f, 150f, 25f).gameObject;
        cc.bigGun = Gun<BigGun>(car, "BigGun", bulletPrefab, 0.2f, 150f, 40f).gameObject;

        Rocket1Gun rocket = Gun<Rocket1Gun>(car, "Rocket1", rocketPrefab, 1f, 60f, 100f);
        rocket.rocketClips = Clips(2);
        // The rocket sound plays through the gun's shared AudioSource rather than a second one.
        rocket.rocketSource = rocket.soundEffect;
        cc.rocket1 = rocket.gameObject;

        Firegun fire = Gun<Firegun>(car, "Firegun", null, 0.1f, 0f, 0f);
        // The out arguments write straight into the Firegun's four particle fields.
        fire.fireCollider = Flames(fire.gameObject, out fire.fire, out fire.fire1, out fire.fire2, out fire.fire3);
        fire.firegunSource = fire.soundEffect;
        fire.firegunClips = Clips(6);
        fire.fireDamage = 2f;
        cc.firegun = fire.gameObject;

        // The saw has no bullet; its damage of 5 is the only gun value it uses besides the 0.1
        // rate.
        Saw saw = Gun<Saw>(car, "Saw", null, 0.1f, 0f, 5f);
        saw.saw = Blade<SawSpecial>("SawBlade", saw.transform, car);
        cc.Saw = saw.gameObject;

        Machinegun machine = Gun<Machinegun>(car, "Machinegun", bulletPrefab, 0.1f, 150f, 10f);
        machine.muzzle = Go("Barrels", machine.transform);
        cc.machinegun = machine.gameObject;

        // The hammer is built here rather than by Blade, because JackhammerObject also needs its
        // own AudioSource.
        Jackhammer jack = Gun<Jackhammer>(car, "Jackhammer", null, 0.3f, 0f, 50f);
        jack.hammer = Go("Hammer", jack.transform, new Vector3(0, 0, 3f));
        Hitbox<MeshCollider>(jack.hammer, 1.5f, true, false);
        JackhammerObject hammer = jack.hammer.AddComponent<JackhammerObject>();
        hammer._parent = car;
        hammer.sparks = Particles("Sparks", jack.hammer.transform);
        hammer.soundEffect = Sound(jack.hammer);
        cc.Jackhammer = jack.gameObject;

        RPK rpk = Gun<RPK>(car, "RPK", rocketPrefab, 0.3f, 60f, 60f);
        rpk.rocketClips = Clips(2);
        rpk.rocketSource = rpk.soundEffect;
        // All four RPK start points share the first muzzle transform.
        rpk.bulletStartSecondPosition = rpk.bulletStartThirdPosition = rpk.bulletStartFourPosition = rpk.bulletStartFirstPosition;
        cc.rpk = rpk.gameObject;

        Mine mine = Gun<Mine>(car, "Mine", minePrefab, 1f, 0f, 0f);
        // The mine's muzzle is moved from Front to 3.5 behind the car, so mines drop at the rear.
        mine.bulletStartFirstPosition.localPosition = new Vector3(0, 0, -3.5f);
        mine.mineSound = mine.soundEffect;
        mine.mineSoundClip = blankClip;
        cc.tnt = mine.gameObject;

        SelfGuidedWeapon guided = Gun<SelfGuidedWeapon>(car, "SelfGuided", rocketPrefab, 1f, 40f, 150f);
        guided.rocketClips = Clips(2);
        guided.rocketSource = guided.soundEffect;
        cc.selfGuidedRocket = guided.gameObject;

        // The special weapon is built last and depends only on the id.
        cc.specialWeapon = Special(car, id);
        return car;
    }

    // The car's own special weapon, by car id.
    static GameObject Special(GameObject car, int id)
    {
        // The remainder picks the special; for example, car 7 gives 7 % 6 = 1, which is
        // SpecialCar2. Ids 5, 11 and so on, and any negative id, fall to the default case.
        switch (id % 6)
        {
            case 0:
                SpecialCar1 flame = Gun<SpecialCar1>(car, "Special", null, 0.1f, 0f, 0f);
                flame.fireCollider = Flames(flame.gameObject, out flame.fire, out flame.fire1, out flame.fire2, out flame.fire3);
                flame.firegunSource = flame.soundEffect;
                flame.firegunClips = Clips(6);
                // The flame special builds the same flame setup as the Firegun, with a special
                // damage of 3.
                return Damage(flame, 3f);
            case 1:
                SpecialCar2 wave = Gun<SpecialCar2>(car, "Special", null, 0.1f, 0f, 0f);
                wave.flashPrefab = flashPrefab;
                // The wave carries the shared flash prefab and a special damage of 0.
                return Damage(wave, 0f);
            case 2:
                SpecialCar3 drill = Gun<SpecialCar3>(car, "Special", null, 0.1f, 0f, 0f);
                drill.drill = Blade<Drill>("Drill", drill.transform, car);
                return Damage(drill, 6f);
            case 3:
                SpecialCar4 saws = Gun<SpecialCar4>(car, "Special", null, 0.1f, 0f, 0f);
                saws.sawRootLeft = Go("SawRootLeft", saws.transform, new Vector3(-1, 0, 0));
                saws.sawRootRight = Go("SawRootRight", saws.transform, new Vector3(1, 0, 0));
                saws.sawLeft = Blade<SawSpecial>("SawLeft", saws.sawRootLeft.transform, car);
                saws.sawRight = Blade<SawSpecial>("SawRight", saws.sawRootRight.transform, car);
                return Damage(saws, 6f);
            case 4:
                SpecialCar5 shotgun = Gun<SpecialCar5>(car, "Special", bulletPrefab, 0.8f, 150f, 15f);
                // The second muzzle sits 0.5 to the right of the first and aims at the same Far
                // point.
                shotgun.bulletStartSecondPosition = Go("Muzzle2", shotgun.transform, Front + new Vector3(0.5f, 0, 0)).transform;
                shotgun.bulletEndSecondPosition = Go("MuzzleEnd2", shotgun.transform, Far).transform;
                // Flash2 is placed at the weapon's origin, not at Front like the first flash.
                shotgun.currentFlashes2 = Go("Flash2", shotgun.transform, false);
                shotgun.shotGunClips = Clips(2);
                shotgun.shotGunSource = shotgun.soundEffect;
                return Damage(shotgun, 15f);
            default:
                SpecialCar7 twin = Gun<SpecialCar7>(car, "Special", bulletPrefab, 0.15f, 150f, 30f);
                twin.bulletStartSecondPosition = Go("Muzzle2", twin.transform, Front + new Vector3(0.5f, 0, 0)).transform;
                twin.bulletEndSecondPosition = Go("MuzzleEnd2", twin.transform, Far).transform;
                twin.currentFlashes2 = Go("Flash2", twin.transform, false);
                return Damage(twin, 30f);
        }
    }

    /// <summary>
    /// Adds SpecialDamage and returns the weapon object, so each case in Special ends in one
    /// return.
    /// </summary>
    static GameObject Damage(Gun gun, float damage)
    {
        gun.gameObject.AddComponent<SpecialDamage>().specialDamage = damage;
        return gun.gameObject;
    }
}
