/*
 * Fires two barrels. Each ShotGun fires one bullet from activeGun and one from
 * bulletStartSecondPosition through Weapon's pool, each turned to its own random spread around
 * startRotation. CreateFlashes shows both flash objects and starts soundEffect if idle.
 * DestroyFlashes hides them and stops it, so the sound lasts from one call to the other.
 */
using UnityEngine;

public class SpecialCar7 : Gun
{
    public Transform bulletStartSecondPosition;
    public Transform bulletEndSecondPosition;
    public GameObject currentFlashes2;
    public override void ShotGun()
    {
        base.ShotGun();

        if (bulletPrefab)
        {
            // Stats are set on the prefab, and Weapon passes them on to the bullet it fires.
            bulletPrefab.GetComponent<bullet>().speed = speedBullet;
            bulletPrefab.GetComponent<bullet>().strenghtBullet = strenghtBullet;
            bulletPrefab.GetComponent<bullet>().damageBullet = damageBullet;
            bulletPrefab.GetComponent<bullet>().car = _parent.gameObject;
            // With dispersion 3, pitch and yaw each fall within 3 degrees of startRotation.
            activeGun.localRotation = Quaternion.Euler(startRotation.x + Random.Range(-dispersion, dispersion), startRotation.y + Random.Range(-dispersion, dispersion), activeGun.localEulerAngles.z);
            Weapon.Instance.ShotGun(activeGun.gameObject, bulletPrefab, _parent.gameObject);
            bulletPrefab.GetComponent<bullet>().speed = speedBullet;
            bulletPrefab.GetComponent<bullet>().strenghtBullet = strenghtBullet;
            bulletPrefab.GetComponent<bullet>().damageBullet = damageBullet;
            bulletPrefab.GetComponent<bullet>().car = _parent.gameObject;
            // Both muzzles spread from the same startRotation but keep their own z angle.
            bulletStartSecondPosition.localRotation = Quaternion.Euler(startRotation.x + Random.Range(-dispersion, dispersion), startRotation.y + Random.Range(-dispersion, dispersion), bulletStartSecondPosition.localEulerAngles.z);

            Weapon.Instance.ShotGun(bulletStartSecondPosition.gameObject, bulletPrefab, _parent.gameObject);

        }
    }
    public override void CreateFlashes()
    {
        base.CreateFlashes();
        // Starting only when idle keeps repeated calls from restarting the sound.
        if (!soundEffect.isPlaying)
        {
            soundEffect.Play();
        }
        curentFlashes.SetActive(true);
        currentFlashes2.SetActive(true);
    }
    public override void DestroyFlashes()
    {
        base.DestroyFlashes();
        curentFlashes.SetActive(false);
        currentFlashes2.SetActive(false);
        soundEffect.Stop();
    }

}
