/*
 * Spin-up gun: holding fire spins the muzzle and builds timeToShoot, and past 0.5 it fires every
 * frame and shows flashes. Update replaces Gun.Update, so Shot's _ready and speedAttack gate is
 * not used here.
 */
using UnityEngine;

public class Machinegun : Gun
{

    public GameObject muzzle;
    float zRotation;

    private float _zLerp;
    private float timeToShoot;

    public override void ShotGun()
    {
        base.ShotGun();

        if (bulletPrefab)
        {
            bulletPrefab.GetComponent<bullet>().speed = speedBullet;
            bulletPrefab.GetComponent<bullet>().strenghtBullet = strenghtBullet;
            // These settings are written onto bulletPrefab itself before it is handed to
            // Weapon.Instance.ShotGun.
            bulletPrefab.GetComponent<bullet>().damageBullet = _parent.GetComponent<CarCharacteristics>().activeDamage;

            bulletPrefab.GetComponent<bullet>().car = _parent.gameObject;
            // Pitch and yaw get up to ±dispersion degrees of random spread around startRotation;
            // roll is kept.
            activeGun.localRotation = Quaternion.Euler(startRotation.x + Random.Range(-dispersion, dispersion), startRotation.y + Random.Range(-dispersion, dispersion), activeGun.localEulerAngles.z);

            Weapon.Instance.ShotGun(activeGun.gameObject, bulletPrefab, _parent.gameObject);
        }
    }
    public override void Update()
    {
        if (ShotBTN.isPress)
        {

            muzzle.transform.localRotation = Quaternion.Euler(0, 0, zRotation);
            // Lerp(0, 500, dt) is 500·dt, so at dt 0.02 the muzzle turns 10 more degrees each
            // frame.
            _zLerp = Mathf.Lerp(0, 500, Time.deltaTime);
            zRotation -= _zLerp;
            
            // This counts frames, not seconds, so firing starts after about fifty held frames.
            timeToShoot += 0.01f;



        }
        else
        {
            if (_zLerp > 2)
            {
                muzzle.transform.localRotation = Quaternion.Euler(0, 0, zRotation);
                // After release the spin shrinks by a factor of (1 − dt) each frame, e.g. 10 → 9.8
                // at dt 0.02, and everything resets once it is 2 or less.
                _zLerp = Mathf.Lerp(_zLerp, 0, Time.deltaTime);
                zRotation -= _zLerp;
                timeToShoot -= 0.01f;
            }
            else
            {
                timeToShoot = 0;
                _zLerp = 0;
                zRotation = 0;
            }
        }
        if (timeToShoot > 0.5f && ShotBTN.isPress)
        {
            ShotGun();
            CreateFlashes();
        }
        else
        {
            DestroyFlashes();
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

}
