/*
 * Holds a car's stats and weapon objects and sets both up. InitiateCar runs once per car. The
 * player car reads speed, handling, armor and damage for MainMenu.currentCar. A bot rolls speed,
 * handling and damage between those values and maxCharacteristics, turns on AI, adds a red marker
 * sphere, and takes its armor and weapon odds from the active level. Both kinds then get a max
 * speed, max health and a new physics material on mainCollider. Switching weapons turns the weapon
 * objects off and enables one, recording its type and damage in _type and activeDamage.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarCharacteristics : MonoBehaviour
{
    public float speed;
    public float handing;
    public float armor;
    public float damage;
    public bool isBot = false;
    public Characteristics.weaponType _type;
    public GameObject minigun;
    public GameObject bigGun;
    public GameObject rocket1;
    public GameObject firegun;
    public GameObject Saw;
    public GameObject machinegun;
    public GameObject Jackhammer;
    public GameObject rpk;
    public GameObject tnt;
    public GameObject selfGuidedRocket;
    public GameObject specialWeapon;
    /// <summary>
    /// Rolled as 1 or 2 for bots, since the integer Random.Range excludes its upper bound.
    /// </summary>
    int botMainWeapon;
    public bool dontShoot = false;
    /// <summary>
    /// Set by FindParent from renderer visibility; HealthBot hides the bot's bar while it is false.
    /// </summary>
    public bool isVisible;
    public GameObject spark;
    public bool canMove = true;
    public GameObject triggerOnBot;
    public float maxTakeDamage = 100f;
    public PhysicMaterial carMaterial;
    public GameObject activeFirstWeapon;
    public GameObject redSphere;
    public GameObject mainCollider;
    private float botKoef = 0.5f;
    public float mass;
    /// <summary>
    /// Damage of the active main weapon; BigGun copies it into each bullet it fires.
    /// </summary>
    public float activeDamage;
    public void InitiateCar()
    {
        mass = GetComponent<Rigidbody>().mass;
        if (!isBot)
        {
            speed = Characteristics.GetSpeed(MainMenu.currentCar);
            handing = Characteristics.GetHanding(MainMenu.currentCar);
            armor = Characteristics.GetArmor(MainMenu.currentCar);
            damage = Characteristics.GetDamage(MainMenu.currentCar);
            botKoef = 1;
            // Player handling becomes steering-helper strength through steeringSensivity, whereas
            // bots get a random 0.4–0.8 instead.
            RCC_Customization.SetSHStrength(GetComponent<RCC_CarControllerV3>(), handing / Characteristics.steeringSensivity);
        }
        else
        {
            // The player's current car stats serve as the lower bound of each bot roll.
            float minSpeed = Characteristics.GetSpeed(MainMenu.currentCar);
            float minHanding = Characteristics.GetHanding(MainMenu.currentCar);
            float minDamage = Characteristics.GetDamage(MainMenu.currentCar);
            speed = Random.Range(minSpeed, Characteristics.maxCharacteristics);
            handing = Random.Range(minHanding, Characteristics.maxCharacteristics);
            armor = Characteristics.GetArmor(MainMenu.currentCar);
            damage = Random.Range(minDamage, Characteristics.maxCharacteristics);
            botMainWeapon = Random.Range(1, 3);
            gameObject.GetComponent<RCC_AICarController>().enabled = true;
            GameObject red = Instantiate(redSphere, transform.position,Quaternion.identity);
            red.transform.parent = transform;
            red.transform.localPosition = Vector3.zero;
            red.SetActive(true);
            botKoef = 0.4f;
            RCC_Customization.SetSHStrength(GetComponent<RCC_CarControllerV3>(),
                Random.Range(0.4f, 0.8f));
        }
        // Max speed is 120 plus 10 per speed point, so speed 5 gives 170.
        GetComponent<RCC_CarControllerV3>().maxspeed = 120f + speed * 10f;
        if (!isBot)
        {
            // The player's armor stat becomes hit points: armor 3 gives 3*200+1000 = 1600, which
            // is also max health.
            armor = armor * 200f + 1000;
            GetComponent<Health>().maxHealth = armor;
            int weaponType = Prefs.GetIntPrefs(Prefs.activeWeapon);
            ChangeMainWeaponOnPlayer(weaponType);
        }
        else
        {
            // Bot armor and weapon odds depend on the active level; any level outside 0–4 leaves
            // armor at the raw stat and sets neither weapon nor maxHealth here.
            switch (Prefs.GetIntPrefs(Prefs.activeLevel))
            {
                case 0:
                    // Level 0 gives a minigun only on rolls 51–99, so 49 of 100 bots; the rest
                    // keep whatever weapon objects were already active.
                    if (Random.Range(0, 100) > 50)
                    {
                        ChangeMainWeaponOnBot(0);
                    }
                    armor = 500 + Random.Range(0, 200);
                    GetComponent<Health>().maxHealth = armor;
                    break;
                case 1:
                    if (Random.Range(0, 100) > 30)
                    {
                        ChangeMainWeaponOnBot(Random.Range(0, 2));
                    }
                    armor = 600 + Random.Range(0, 200);
                    GetComponent<Health>().maxHealth = armor;
                    break;
                case 2:
                    // Level 2 arms a bot only on rolls 81–99, but then with a minigun, big gun or
                    // rocket; from level 3 on, every bot gets one of the four bot weapons.
                    if (Random.Range(0, 100) > 80)
                    {
                        ChangeMainWeaponOnBot(Random.Range(0, 3));
                    }
                    armor = 600 + Random.Range(0, 200);
                    GetComponent<Health>().maxHealth = armor * 1.2f;
                    break;
                case 3:
                    ChangeMainWeaponOnBot(Random.Range(0, 4));
                    armor = 800 + Random.Range(0, 200);
                    GetComponent<Health>().maxHealth = armor * 1.3f;
                    break;
                case 4:
                    ChangeMainWeaponOnBot(Random.Range(0, 4));
                    armor = 1000 + Random.Range(0, 200);
                    GetComponent<Health>().maxHealth = armor * 1.4f;
                    break;
            }
        }
        // Runs last; mainCollider must already hold a MeshCollider, which FindParent assigns on
        // enable.
        CreatePhysicsMaterial();
    }
    void CreatePhysicsMaterial()
    {
        // Each call builds a new material with medium friction and bounce, using the lower
        // friction and higher bounce of any two colliders in contact.
        carMaterial = new PhysicMaterial();
        carMaterial.name = "carMat";
        carMaterial.dynamicFriction = 0.5f;
        carMaterial.staticFriction = 0.5f;
        carMaterial.bounciness = 0.5f;
        carMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
        carMaterial.bounceCombine = PhysicMaterialCombine.Maximum;
        mainCollider.GetComponent<MeshCollider>().material = carMaterial;
    }
    /// <summary>
    /// Accepts 0–10, for example the saved Prefs.activeWeapon; any other value leaves every weapon
    /// off and keeps _type and activeDamage as they were.
    /// </summary>
    public void ChangeMainWeaponOnPlayer(int _typeWeapon)
    {
        minigun.SetActive(false);
        bigGun.SetActive(false);
        rocket1.SetActive(false);
        firegun.SetActive(false);
        Saw.SetActive(false);
        machinegun.SetActive(false);
        Jackhammer.SetActive(false);
        rpk.SetActive(false);
        tnt.SetActive(false);
        selfGuidedRocket.SetActive(false);
        specialWeapon.SetActive(false);
        // Every switch clears the rocket lock and hides the aim marker; only case 9 shows the
        // marker again, and only if AIMPosition already exists.
        selfGuidedRocket.GetComponent<SelfGuidedWeapon>().ResetAIM();
        selfGuidedRocket.GetComponent<SelfGuidedWeapon>().timer = 0f;
        if (AIMPosition.Instance != null) {
            AIMPosition.Instance.HideAIM();
        }
        switch (_typeWeapon)
        {
            case 0:
                _type = Characteristics.weaponType.Minigun;
                minigun.GetComponent<Minigun>()._parent = GetComponent<CarCharacteristics>();
                minigun.SetActive(true);
                activeDamage = minigun.GetComponent<Minigun>().damageBullet;
                break;
            case 1:
                _type = Characteristics.weaponType.bigMinigun;
                bigGun.GetComponent<BigGun>()._parent = GetComponent<CarCharacteristics>();
                bigGun.SetActive(true);
                activeDamage = bigGun.GetComponent<BigGun>().damageBullet;
                break;
            case 2:
                _type = Characteristics.weaponType.saw;
                // Saw and jackhammer get no _parent assignment, unlike the guns.
                Saw.SetActive(true);
                activeDamage = Saw.GetComponent<Saw>().damageBullet;
                break;
            case 3:
                _type = Characteristics.weaponType.jackhammer;
                activeDamage = Jackhammer.GetComponent<Jackhammer>().damageBullet;
                Jackhammer.SetActive(true);
                break;
            case 4:
                _type = Characteristics.weaponType.rocket1;
                rocket1.GetComponent<Rocket1Gun>()._parent = GetComponent<CarCharacteristics>();
                rocket1.SetActive(true);
                activeDamage = rocket1.GetComponent<Rocket1Gun>().damageBullet;
                break;
            case 5:
                _type = Characteristics.weaponType.rpk;
                rpk.GetComponent<RPK>()._parent = GetComponent<CarCharacteristics>();
                rpk.SetActive(true);
                activeDamage = rpk.GetComponent<RPK>().damageBullet;
                break;
            case 6:
                _type = Characteristics.weaponType.tnt;
                // TNT gets its owner through the Gun component and its damage from the Mine
                // component, so the object needs both.
                tnt.GetComponent<Gun>()._parent = GetComponent<CarCharacteristics>();
                tnt.SetActive(true);
                activeDamage = tnt.GetComponent<Mine>().damageBullet;
                break;
            case 7:
                _type = Characteristics.weaponType.mashingun;
                machinegun.GetComponent<Machinegun>()._parent = GetComponent<CarCharacteristics>();
                machinegun.SetActive(true);
                activeDamage = machinegun.GetComponent<Machinegun>().damageBullet;
                break;
            case 8:
                _type = Characteristics.weaponType.firegun;
                firegun.GetComponent<Firegun>()._parent = GetComponent<CarCharacteristics>();
                firegun.SetActive(true);
                activeDamage = firegun.GetComponent<Firegun>().fireDamage;
                break;

            case 9:
                _type = Characteristics.weaponType.selfGuidedRocket;
                selfGuidedRocket.GetComponent<SelfGuidedWeapon>()._parent = GetComponent<CarCharacteristics>();
                selfGuidedRocket.SetActive(true);
                if (AIMPosition.Instance != null)
                {
                    AIMPosition.Instance.ShowAIM();
                }
                activeDamage = selfGuidedRocket.GetComponent<SelfGuidedWeapon>().damageBullet ;
                break;
            case 10:
                _type = Characteristics.weaponType.special;
                // The owner is set only when the special weapon has a Gun. Damage rises by 20% per
                // damage point of the saved current car: damage 3 gives 1.6 times specialDamage.
                if (specialWeapon.GetComponent<Gun>()!=null)
                specialWeapon.GetComponent<Gun>()._parent = GetComponent<CarCharacteristics>();
                float coef = 1f +0.2f * Characteristics.GetDamage(Prefs.GetIntPrefs(Prefs.currentCar));
                activeDamage = specialWeapon.GetComponent<SpecialDamage>().specialDamage * coef;
                specialWeapon.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Bots choose from four weapons (0 minigun, 1 big gun, 2 rocket, 3 firegun); only those and
    /// TNT are switched off first.
    /// </summary>
    void ChangeMainWeaponOnBot(int _typeWeaponBot)
    {
        minigun.SetActive(false);
        bigGun.SetActive(false);
        rocket1.SetActive(false);
        firegun.SetActive(false);
        tnt.SetActive(false);
        switch (_typeWeaponBot)
        {
            case 0:
                _type = Characteristics.weaponType.Minigun;
                minigun.GetComponent<Minigun>()._parent = GetComponent<CarCharacteristics>();
                minigun.SetActive(true);
                activeDamage = minigun.GetComponent<Minigun>().damageBullet;
                break;
            case 1:
                _type = Characteristics.weaponType.bigMinigun;
                bigGun.GetComponent<BigGun>()._parent = GetComponent<CarCharacteristics>();
                bigGun.SetActive(true);
                activeDamage = bigGun.GetComponent<BigGun>().damageBullet;
                break;
            case 2:
                _type = Characteristics.weaponType.rocket1;
                rocket1.GetComponent<Rocket1Gun>()._parent = GetComponent<CarCharacteristics>();
                rocket1.SetActive(true);
                activeDamage = rocket1.GetComponent<Rocket1Gun>().damageBullet;
                break;
            case 3:
                _type = Characteristics.weaponType.firegun;
                firegun.GetComponent<Firegun>()._parent = GetComponent<CarCharacteristics>();
                firegun.SetActive(true);
                activeDamage = firegun.GetComponent<Firegun>().fireDamage;
                break;
        }
    }
    /// <summary>
    /// Turns off the four bot weapons when a bot is destroyed.
    /// </summary>
    public void DisableWeaponOnBot()
    {
        minigun.SetActive(false);
        bigGun.SetActive(false);
        rocket1.SetActive(false);
        firegun.SetActive(false);
    }
    
    void OnEnable()
    {
        GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
    }

    public bool isFly()
    {
        // Flying means above y=1 or rolled between 60 and 300 degrees; eulerAngles.z runs 0–360,
        // so 330 is a 30-degree roll the other way and still counts as grounded.
        if (transform.position.y > 1f || (transform.eulerAngles.z < 300 && transform.eulerAngles.z > 60))
        {
            return true;
        }
        return false;
    }
    void CheckToFlyCar()
    {
        if (isFly()) // машина в воздухе
        {
        }
    }
}
