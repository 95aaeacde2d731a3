/*
 * Heavy gun built on Gun. ShotGun writes speed, strength, the owning car's activeDamage and the
 * owner onto the bullet prefab. It then jitters the barrel by up to dispersion degrees on x and y
 * and passes the shot to Weapon.Instance. Flash and sound are switched on while firing and off
 * otherwise. On bot cars, Update fires only while a ray along the barrel hits a car that is not
 * destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BigGun :Gun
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
        // The sound starts only when it isn't already playing, so firing every frame doesn't
        // restart the clip.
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
        base.Update();
        // Bots don't auto-fire in the main menu scene.
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            return;
        }
        if (_parent.GetComponent<CarCharacteristics>().isBot)
        {
            // The ray runs from bulletStartFirstPosition toward bulletEndFirstPosition with no
            // length limit; any car it hits must also carry a Health component.
            Physics.Raycast(bulletStartFirstPosition.transform.position, bulletEndFirstPosition.transform.position - bulletStartFirstPosition.transform.position, out hit1);
            if (hit1.transform != null)
            {
                if (hit1.transform.GetComponent<CarCharacteristics>() != null)
                {
                    if (!hit1.transform.GetComponent<Health>().isDestroy)
                    {
                        Shot();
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
