/*
 * Single-rocket launcher: each ShotGun from Gun's AttackSpeed cycle plays a random launch clip and
 * spawns one rocket at activeGun, owned by _parent's car. A player fires through Gun.Update. A bot
 * casts a ray from the first muzzle toward bulletEndFirstPosition and calls Shot while it hits a
 * car whose Health is not destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rocket1Gun : Gun
{
    public List<AudioClip> rocketClips;
    public AudioSource rocketSource;
    RaycastHit hit1;

    public override void ShotGun()
    {
            base.ShotGun();
            if (bulletPrefab)
            {
                // rocketClips needs at least one clip; Random.Range with int bounds excludes
                // Count.
                rocketSource.clip = rocketClips[Random.Range(0, rocketClips.Count)];
                rocketSource.Play();

                bulletPrefab.GetComponent<RocketBullet>().speed = speedBullet;
                bulletPrefab.GetComponent<RocketBullet>().strenghtBullet = strenghtBullet;
                // Values are set on the prefab, so Instantiate carries them into the new rocket.
                bulletPrefab.GetComponent<RocketBullet>().damageBullet = _parent.GetComponent<CarCharacteristics>().activeDamage;

                bulletPrefab.GetComponent<RocketBullet>().car = _parent.gameObject;



                GameObject currentBullet = Instantiate(bulletPrefab, activeGun.gameObject.transform.position, activeGun.gameObject.transform.rotation);
                currentBullet.GetComponent<BulletMain>().car = _parent.gameObject;

                currentBullet.transform.position = activeGun.gameObject.transform.position;

            }

    }
    public override void Update()
    {
        base.Update();
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            return;
        }
        if (_parent.GetComponent<CarCharacteristics>().isBot)
        {
            // The ray has no length limit and its first hit decides; a miss or any other object
            // leaves the gun idle.
            Physics.Raycast(bulletStartFirstPosition.transform.position, bulletEndFirstPosition.transform.position - bulletStartFirstPosition.transform.position, out hit1);


            if (hit1.transform != null)
            {
                if (hit1.transform.GetComponent<CarCharacteristics>() != null)
                {
                    if (!hit1.transform.GetComponent<Health>().isDestroy)
                    {
                        Shot();
                    }

                }
                else
                {
                    
                }

            }
            else
            {

            }
        }

    }
}
