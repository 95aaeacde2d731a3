/*
 * Four-rocket launcher. Each ShotGun from Gun's AttackSpeed cycle fires one rocket from activeGun
 * until four are out; FourRocketReload then blocks it for three seconds. Bots aim with the same
 * muzzle raycast as Minigun and call Shot while it hits a live car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RPK : Gun {
    public List<AudioClip> rocketClips;
    public AudioSource rocketSource;
    bool isReload;
    public Transform bulletStartSecondPosition, 
                     bulletStartThirdPosition,
                     bulletStartFourPosition;
    int currentBullet;
	
    RaycastHit hit1;

    public override void ShotGun()
    {
            base.ShotGun();
            // With speedAttack 0.5, rockets leave at 0, 0.5, 1 and 1.5 s; calls until 4.5 s pass
            // through this check and fire nothing.
            if (currentBullet < 4)
            {
                if (bulletPrefab)
                {
                    // rocketClips needs at least one clip; the int Random.Range excludes Count, so
                    // any index it returns is valid.
                    rocketSource.clip = rocketClips[Random.Range(0, rocketClips.Count)];
                    rocketSource.Play();

                    bulletPrefab.GetComponent<RocketBullet>().speed = speedBullet;
                    bulletPrefab.GetComponent<RocketBullet>().strenghtBullet = strenghtBullet;
                    // Fields set on the prefab reach each new rocket through Instantiate.
                    bulletPrefab.GetComponent<RocketBullet>().damageBullet = _parent.GetComponent<CarCharacteristics>().activeDamage;

                    bulletPrefab.GetComponent<RocketBullet>().car = _parent.gameObject;



                    GameObject rocket = Instantiate(bulletPrefab, activeGun.gameObject.transform.position, activeGun.gameObject.transform.rotation);
                    // GetComponent<BulletMain> also finds a RocketBullet, which derives from it.
                    rocket.GetComponent<BulletMain>().car = _parent.gameObject;

                    rocket.transform.position = activeGun.gameObject.transform.position;

                    currentBullet += 1;
                    if (currentBullet == 4)
                    {
                        StartCoroutine(FourRocketReload());
                    }

                }

            }
            else
            {

            }

    }
    IEnumerator FourRocketReload()
    {
        // The reload time is fixed at three seconds, independent of speedAttack.
        yield return new WaitForSeconds(3);
        currentBullet = 0;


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
