/*
 * Mine layer: while fire is held, Update calls Shot, which plays the drop sound and runs
 * AttackSpeed when _ready. Unlike Gun.Shot, it ignores dontShoot and the menu-scene check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mine : Gun
{
    public AudioSource mineSound;
    public AudioClip mineSoundClip;

    public override void ShotGun()
    {
        if (bulletPrefab)
        {
            // Each mine is a new instance at the first muzzle, tied to the car through
            // MineObject.car.
            GameObject currentMine = Instantiate(bulletPrefab, bulletStartFirstPosition.position, Quaternion.identity);
            currentMine.GetComponent<MineObject>().car = _parent.gameObject;
            currentMine.transform.parent = null;
            currentMine.transform.localRotation = Quaternion.Euler(-90, 0, 0);


        }
    }
    public override void Update()
    {
        if (ShotBTN.isPress)
        {
            Shot();
        }

    }
    public override void Shot()
    {
        if (_ready)
        {
            mineSound.clip = mineSoundClip;
            mineSound.Play();
            StartCoroutine(AttackSpeed());
        }  
    }

    public override IEnumerator AttackSpeed()
    {
        _ready = false;
        ShotGun();
        yield return new WaitForSeconds(speedAttack);
        _ready = true;

    }
}
