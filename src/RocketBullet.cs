/*
 * Rocket projectile: BulletMain's fields with only an empty OnEnable added.
 */
using UnityEngine;

public class RocketBullet : BulletMain {
    private void OnEnable()
    {       
    }
}
