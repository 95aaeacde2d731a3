/*
 * Bullet gun. A player fires through Gun.Update and Shot, with flashes driven by ShotBTN's events.
 * A bot casts a ray each frame from the first muzzle toward bulletEndFirstPosition; it fires and
 * shows flashes only while the ray hits a live car, and hides them otherwise. ShotGun sets up the
 * bullet prefab as Machinegun does and passes it to Weapon.Instance.ShotGun.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Minigun : Gun
{
    RaycastHit hit1;

    public override void ShotGun()
    {
            base.ShotGun();


            if (bulletPrefab)
            {
                bulletPrefab.GetComponent<bullet>().speed = speedBullet;
                bulletPrefab.GetComponent<bullet>().strenghtBullet = strenghtBullet;
                bulletPrefab.GetComponent<bullet>().damageBullet = _parent.GetComponent<CarCharacteristics>().activeDamage;

                bulletPrefab.GetComponent<bullet>().car = _parent.gameObject;
                activeGun.localRotation = Quaternion.Euler(startRotation.x + Random.Range(-dispersion, dispersion), startRotation.y + Random.Range(-dispersion, dispersion), activeGun.localEulerAngles.z);

                Weapon.Instance.ShotGun(activeGun.gameObject, bulletPrefab, _parent.gameObject);
            }

    }
    public override void CreateFlashes()
    {
        base.CreateFlashes();
        curentFlashes.SetActive(true);
        if (!soundEffect.isPlaying)
        {
            soundEffect.Play();
        }
    }
    public override void DestroyFlashes()
    {
        base.DestroyFlashes();
        curentFlashes.SetActive(false);
        soundEffect.Stop();
    }
    public override void Update()
    {
        // Gun.Update's menu-scene return exits only that method, so the check is repeated here.
        base.Update();

        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            return;
        }
        if (_parent.GetComponent<CarCharacteristics>().isBot)
        {
            // The ray has no length limit. RaycastHit.transform names the hit rigidbody's
            // transform when there is one, and that object must carry both CarCharacteristics and
            // Health.
            Physics.Raycast(bulletStartFirstPosition.transform.position, bulletEndFirstPosition.transform.position - bulletStartFirstPosition.transform.position, out hit1);


            if (hit1.transform != null)
            {
                if (hit1.transform.GetComponent<CarCharacteristics>() != null)
                {
                    if (!hit1.transform.GetComponent<Health>().isDestroy)
                    {
                        Shot();
                        // Shot is still gated by _ready, but flashes are refreshed every frame the
                        // target holds.
                        CreateFlashes();
                    }
                    else
                    {
                        DestroyFlashes();
                    }

                }
                else
                {
                    DestroyFlashes();
                }

            }
            else
            {
                DestroyFlashes();
            }
        }

    }



}
