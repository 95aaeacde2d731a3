/*
 * Tracks a car's hit points, which live in CarCharacteristics.armor, against maxHealth and drives
 * its health bar. Bots get a floating bar created under Dashboard.healthRoot, while the player
 * uses the dashboard's bar. When armor drops below zero, the car is marked destroyed once. The
 * player then explodes and returns at full health after 3 seconds. A bot explodes, loses its AI,
 * wheels and weapons, turns black, spawns a replacement after 3 seconds and is destroyed after 10.
 * Update also resets a car left on its side for more than 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    public GameObject sliderHealthPrefab;
    public GameObject currentSlider;
    public Image slider;
    public bool isDestroy;
    public float maxHealth;
    public Transform ExplosionEffect;
    public Transform SmokeEffect;
    public PhysicMaterial carMaterialFreeze;
    public Material blackMaterial;
    public MeshRenderer carMesh;
    /// <summary>
    /// Seconds spent tilted on the side; cleared when upright or after a reset.
    /// </summary>
    float resetTime = 0;
    void Start()
    {
        isDestroy = false;
        if (GetComponent<CarCharacteristics>().isBot)
        {
            CreateHealthSlider();
        }else
        {
            currentSlider = Dashboard.Instance.playerHealthSlider;
        }
        // Both bar prefabs need a child named "health" that carries an Image.
        slider = currentSlider.transform.Find("health").GetComponent<Image>();
        slider.fillAmount = 1f;
    }
    void CreateHealthSlider()
    {
        GameObject obj = Instantiate(sliderHealthPrefab);
        obj.transform.position = new Vector2(0, 100);
        obj.transform.parent = Dashboard.Instance.healthRoot;
        obj.transform.localScale = Vector2.one;
        obj.AddComponent<HealthBot>();
        obj.GetComponent<HealthBot>().car = gameObject;
        currentSlider = obj;

    }
    public void TakeDamage(float _value, GameObject _car)
    {
       if (OverGame.isOverGame) return;
        GetComponent<CarCharacteristics>().armor -= _value;
        // Fill is remaining armor over maxHealth, so 800 of 1600 gives 0.5; negative values are
        // clamped to 0 by Image.
        slider.fillAmount = GetComponent<CarCharacteristics>().armor / maxHealth;
        if (GetComponent<CarCharacteristics>().armor < 0)
        {
            // isDestroy stops a car hit again while already dead from being counted or respawned
            // twice.
            if (!isDestroy)
            {
                isDestroy = true;
                // respawn 
                if (gameObject != Main3D.Instance.playerCar)
                {
                    if (_car == Main3D.Instance.playerCar)
                    {
                        print("destroy enemie and add killpoints");
                        Dashboard.Instance.countEnemiesKill++;
                        Dashboard.Instance.countEnemiesKillInCurrentLevel++;
                        Prefs.SetIntPrefs(Prefs.allKillEnemiesCount, Prefs.GetIntPrefs(Prefs.allKillEnemiesCount) + 1);
                        Dashboard.Instance.activekillEnemiesLabel.text = Dashboard.Instance.countEnemiesKill.ToString();
                    }
                }
                if (GetComponent<CarCharacteristics>().isBot)
                {
                    RespawnBot();
                }
                else
                {
                    RespawnPlayer();
                }
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// Same as the overload above but with no attacker, so no kill is credited.
    /// </summary>
    public void TakeDamage(float _value)
    {
        if (OverGame.isOverGame) return;
        GetComponent<CarCharacteristics>().armor -= _value;
        slider.fillAmount = GetComponent<CarCharacteristics>().armor / maxHealth;
        if (GetComponent<CarCharacteristics>().armor < 0)
        {
            if (!isDestroy)
            {
                isDestroy = true;
                // respawn 
                if (GetComponent<CarCharacteristics>().isBot)
                {
                    RespawnBot();
                }
                else
                {
                    RespawnPlayer();
                }
            }
        }
    }
    public void ReturnMaxHealth()
    {
        GetComponent<CarCharacteristics>().armor = maxHealth;
        slider.fillAmount = 1f;
    }
    IEnumerator DelayRespawn()
    {
        yield return new WaitForSeconds(3);
        ResetThisCAr();
    }
    void ResetThisCAr()
    {
        isDestroy = false;
        ReturnMaxHealth();
        // Undoes the engine kill and full brake set when the car was destroyed.
        GetComponent<RCC_CarControllerV3>().StartEngine();
        GetComponent<RCC_CarControllerV3>().RestartCar();
        GetComponent<RCC_CarControllerV3>().brakeInput = 0;
    }
    void Update()
    {
        // A z angle between 60 and 300 means rolled more than 60 degrees either way, the same test
        // as CarCharacteristics.isFly.
        if (transform.eulerAngles.z < 300 && transform.eulerAngles.z > 60) // on side?
        {
            resetTime += Time.deltaTime;
            if (resetTime > 5f)
            {
                if (!isDestroy)
                {
                    ResetThisCAr();
                    resetTime = 0;
                }
                else
                {
                    resetTime = 0;
                }
            }
        }
        else
        {
            resetTime = 0;
        }
    }
    void RespawnBot()
    {
        print("respawn player");
        // An upward impulse of 100 throws the wreck, and the brake plus engine kill keep it from
        // driving.
        GetComponent<Rigidbody>().AddForce(Vector3.up * 100f, ForceMode.Impulse);
        GetComponent<RCC_CarControllerV3>().brakeInput = 1;
        GetComponent<RCC_CarControllerV3>().KillEngine();
        Instantiate(ExplosionEffect, transform.position, transform.rotation);
        Transform ps2 = Instantiate(SmokeEffect, transform.position, transform.rotation);
        ps2.transform.parent = gameObject.transform;
        // The replacement bot is requested after 3 seconds, well before this wreck is removed at
        // 10.
        StartCoroutine(DelayToCreateBot());
        GetComponent<CarCharacteristics>().DisableWeaponOnBot();
        GetComponent<CarCharacteristics>().redSphere.SetActive(false);
        GetComponent<RCC_CarControllerV3>().enabled = false;
        GetComponent<RCC_AICarController>().enabled = false;
        GetComponent<AI_myController>().enabled = false;
        currentSlider.SetActive(false);
        // The car needs children named Navigator, Wheel Models and Wheel Colliders; Find returns
        // null otherwise and these lines throw.
        transform.Find("Navigator").gameObject.SetActive(false);
        GameObject wheelModels = transform.Find("Wheel Models").gameObject;
        transform.Find("Wheel Colliders").gameObject.SetActive(false);
        carMesh.material = blackMaterial;
        // A high-friction, no-bounce material makes the wreck stop sliding and bouncing.
        CreatePhysicsMaterial();
        wheelModels.SetActive(false);
        StartCoroutine(DestroyBot());
    }
    IEnumerator DestroyBot()
    {
        yield return new WaitForSeconds(10f);
        Destroy(this.gameObject);
    }
    IEnumerator DelayToCreateBot()
    {
        yield return new WaitForSeconds(3);
        Main3D.Instance.CreateBotCar();
    }
    void RespawnPlayer()
    {
        Dashboard.Instance.deathPlayerCount++;
        print("respawn player");
        GetComponent<Rigidbody>().AddForce(Vector3.up * 100f, ForceMode.Impulse);
        // The player stays enabled; only brake and engine are cut, and DelayRespawn restores the
        // car in place after 3 seconds.
        StartCoroutine(DelayRespawn());
        GetComponent<RCC_CarControllerV3>().brakeInput = 1;
        GetComponent<RCC_CarControllerV3>().KillEngine();
        Instantiate(ExplosionEffect, transform.position, transform.rotation);
        Transform ps2 = Instantiate(SmokeEffect, transform.position, transform.rotation);
        ps2.transform.parent = gameObject.transform;
    }
    void CreatePhysicsMaterial()
    {
        carMaterialFreeze = new PhysicMaterial();
        carMaterialFreeze.name = "carMatFreeze";
        carMaterialFreeze.dynamicFriction = 1f;
        carMaterialFreeze.staticFriction = 1f;
        carMaterialFreeze.bounciness = 0f;
        carMaterialFreeze.frictionCombine = PhysicMaterialCombine.Maximum;
        carMaterialFreeze.bounceCombine = PhysicMaterialCombine.Minimum;
        GetComponent<CarCharacteristics>().mainCollider.GetComponent<MeshCollider>().material = carMaterialFreeze;
    }
}
