/*
 * Fires from two muzzles. Each ShotGun plays a random clip and fires ten pellets from activeGun
 * and ten from bulletStartSecondPosition through Weapon's bullet pool. Before each pellet, the
 * muzzle turns to a fresh random spread. It then shows both flash objects, only when Gun's _ready
 * is set, and hides them half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialCar5 : Gun
{
    public Transform bulletStartSecondPosition;
    public Transform bulletEndSecondPosition;
    public GameObject currentFlashes2;


    public List<AudioClip> shotGunClips;
    public AudioSource shotGunSource;

    public override void ShotGun()
    {
        base.ShotGun();

        if (bulletPrefab)
        {
            shotGunSource.clip = shotGunClips[Random.Range(0, shotGunClips.Count)];
            shotGunSource.Play();

            for (int i = 0; i < 10; i++)
            {
                bulletPrefab.GetComponent<bullet>().speed = speedBullet;
                bulletPrefab.GetComponent<bullet>().strenghtBullet = strenghtBullet;
                bulletPrefab.GetComponent<bullet>().damageBullet = damageBullet;
                bulletPrefab.GetComponent<bullet>().car = _parent.gameObject;
                // Pitch and yaw each land within dispersion of startRotation: with startRotation.x
                // 0 and dispersion 5, pitch is between -5 and 5, and the muzzle keeps the last
                // spread.
                activeGun.localRotation = Quaternion.Euler(startRotation.x + Random.Range(-dispersion, dispersion), startRotation.y + Random.Range(-dispersion, dispersion), activeGun.localEulerAngles.z);
                Weapon.Instance.ShotGun(activeGun.gameObject, bulletPrefab, _parent.gameObject);
            }
            for (int i = 0; i < 10; i++)
            {
                bulletPrefab.GetComponent<bullet>().speed = speedBullet;
                bulletPrefab.GetComponent<bullet>().strenghtBullet = strenghtBullet;
                bulletPrefab.GetComponent<bullet>().damageBullet = damageBullet;
                bulletPrefab.GetComponent<bullet>().car = _parent.gameObject;
                bulletStartSecondPosition.localRotation = Quaternion.Euler(startRotation.x + Random.Range(-dispersion, dispersion), startRotation.y + Random.Range(-dispersion, dispersion), bulletStartSecondPosition.localEulerAngles.z);

                Weapon.Instance.ShotGun(bulletStartSecondPosition.gameObject, bulletPrefab, _parent.gameObject);
            }

        }
        // Runs even when no bulletPrefab is set.
        CreateFlashes();
    }
    public override void CreateFlashes()
    {
        base.CreateFlashes();
        if (_ready)
        {
            curentFlashes.SetActive(true);
            currentFlashes2.SetActive(true);
        }
        // Each call starts its own half-second timer, so with shots 0.3 seconds apart the first
        // timer hides the second shot's flashes after 0.2 seconds.
        StartCoroutine(DelayDestroyFlashes());        
    }
    IEnumerator DelayDestroyFlashes()
    {
        yield return new WaitForSeconds(0.5f);
        DestroyFlashes();
    }
    public override void DestroyFlashes()
    {
        base.DestroyFlashes();
        curentFlashes.SetActive(false);
        currentFlashes2.SetActive(false);
    }
}
