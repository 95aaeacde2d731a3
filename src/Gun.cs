/*
 * Base weapon: holds the owning car in _parent and gates firing with _ready. Outside the MainMenu
 * scene, OnEnable points activeGun at the first muzzle and arms _ready. For a player car it also
 * hooks CreateFlashes and DestroyFlashes to ShotBTN's press events, and OnDisable unhooks them.
 * For a player, Update calls Shot each frame the button is held. Shot starts AttackSpeed only when
 * the gun is ready and the car is not dontShoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gun : MonoBehaviour
{
    [NonSerialized]
    public CarCharacteristics _parent;

    public GameObject bulletPrefab;
    public Transform bulletStartFirstPosition,
                     bulletEndFirstPosition;
    public float speedAttack,
                 speedBullet,
                 damageBullet,
                 strenghtBullet;

    [NonSerialized]
    public bool _ready;
    Vector3 startFirstRotation;
    Vector3 startSecondRotation;
    [NonSerialized]
    public Transform activeGun;
    [NonSerialized]
    public Vector3 startRotation;

    bool isMenu;
    bool endShot;

    public GameObject curentFlashes;
    public AudioSource soundEffect;

    public float dispersion = 1.5f;

    public virtual void Start()
    {

    }
    public virtual void OnEnable()
    {
        if(SceneManager.GetActiveScene().name == "MainMenu")
        {
            return;
        }
        endShot = false;
        if (!isMenu)
        {
            activeGun = bulletStartFirstPosition;
            startFirstRotation = bulletStartFirstPosition.transform.localRotation.eulerAngles;
            _ready = true;
        }
        // _parent is read here without a null check, so it must be assigned before the gun is
        // enabled in a game scene.
        if (!_parent.isBot)
        {
            // ShotBTN's events are reached through the type, so each handler added here has to be
            // removed again in OnDisable.
            ShotBTN.isPressShot += CreateFlashes;
            ShotBTN.isEndPressShot += DestroyFlashes;
        }
    }
    public virtual void OnDisable()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            return;
        }
        if (_parent != null && !_parent.isBot)
        {
            ShotBTN.isPressShot -= CreateFlashes;
            ShotBTN.isEndPressShot -= DestroyFlashes;
        }
    }

    public virtual void CreateFlashes()
    {
        
    }

    public virtual void DestroyFlashes()
    {
        
    }


    public virtual void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            return;
        }
        if (!_parent.GetComponent<CarCharacteristics>().isBot)
        {
            if (ShotBTN.isPress)
            {
                Shot();
            }
        }

    }

    public virtual void Shot()
    {
        if (!_parent.dontShoot && _ready)
        {
            StartCoroutine(AttackSpeed());
        }
    }

    public virtual IEnumerator AttackSpeed()
    {
        // _ready is cleared before ShotGun and restored after speedAttack seconds, so with
        // speedAttack 0.2 ShotGun runs at most once every 0.2 s.
        _ready = false;
        ShotGun();

        yield return new WaitForSeconds(speedAttack);
        _ready = true;

    }

    public virtual void ShotGun()
    {

    }
    public virtual void ShotGun(GameObject _target)
    {

    }
}
