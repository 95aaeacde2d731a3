using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Scene-wide bullet spawner that reuses pooled bullets before creating new ones.
/// </summary>
public class Weapon : MonoBehaviour
{
    public GameObject mainRoot;
    public Camera mainCam3D;
    public Camera mainCam2D;
    public static Weapon Instance;


    GameObject bulletObject;



    public List<GameObject> BarObject = new List<GameObject>();
    // The prefab each pooled bullet was made from, at the same index as BarObject.
    List<GameObject> BarPrefab = new List<GameObject>();
    void Awake()
    {
        // The first instance wins. Later instances do not replace it.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    public void ShotGun(GameObject bulletStartPosition, GameObject _bulletPrefab, GameObject _car)
    {        
        // FreeBullet runs twice here, and both calls return the same bullet.
        if (FreeBullet(_bulletPrefab))
        bulletObject = FreeBullet(_bulletPrefab);
        else
        {
        // New bullets are added to the pool so they can be reused later.
        bulletObject = Instantiate(_bulletPrefab, bulletStartPosition.transform.position, bulletStartPosition.transform.rotation);        
        BarObject.Add(bulletObject);
        BarPrefab.Add(_bulletPrefab);
        }
        
        // A reused bullet must be moved to the muzzle, because it keeps its last pose.
        bulletObject.transform.position = bulletStartPosition.transform.position;
        bulletObject.transform.rotation = bulletStartPosition.transform.rotation;        
        bulletObject.GetComponent<BulletMain>().car = _car;
        // The gun has just set its speed and damage on the prefab; a reused bullet takes them too.
        bulletObject.GetComponent<BulletMain>().speed = _bulletPrefab.GetComponent<BulletMain>().speed;
        bulletObject.GetComponent<BulletMain>().strenghtBullet = _bulletPrefab.GetComponent<BulletMain>().strenghtBullet;
        bulletObject.GetComponent<BulletMain>().damageBullet = _bulletPrefab.GetComponent<BulletMain>().damageBullet;
        // The bullet is activated last, after its pose and owner are set.
        bulletObject.SetActive(true);
    }
    /// <summary>
    /// Returns the first pooled object made from _bulletPrefab with a bullet component whose isReady
    /// is false, or null to make the pool grow.
    /// </summary>
    GameObject FreeBullet(GameObject _bulletPrefab)
    {
        for (int i = 0; i < BarObject.Count; i++)
        {
            if (BarObject[i].GetComponent<bullet>() && BarPrefab[i] == _bulletPrefab)
            {
                if (!BarObject[i].GetComponent<bullet>().isReady)
                {
                    return BarObject[i];                   
                }

            }
            
        }
        return null;
    }
}
