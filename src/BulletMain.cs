/*
 * Shared projectile state: owning car, ready flag, and speed, strength and damage values.
 */
using UnityEngine;


public class BulletMain : MonoBehaviour
{
    public GameObject car;
    public bool isReady;

    public float speed;
    public float strenghtBullet;
    public float damageBullet;

    void Start()
    {

    }

    void Update()
    {

    }
}
