/*
 * Straight-flying projectile. OnEnable sets isReady and starts a timeToLiveBullet countdown, and
 * FixedUpdate moves the bullet along its forward axis. A trigger hit on an enemy or player car
 * applies damageBullet to that car's Health, and a spark is chosen by the hit object's tag.
 * TurnOff, reached by a hit or by the countdown, clears car and isReady and deactivates the
 * object.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class bullet : BulletMain {

    Vector3 flightDirection;
    public float timeToLiveBullet;
    public GameObject spark;
    public GameObject sparkInpactSand;
    public GameObject sparkInpactStone;

    public List<AudioClip> metallSoundsSparks;
    public List<AudioClip> sandSoundsSparks;
    public List<AudioClip> stoneSoundsSparks;

    public LayerMask layerMask;

    public float range = 250.0f;
    public float force = 200.0f;

    void FixedUpdate () {
        // In FixedUpdate, Time.deltaTime is the fixed step, so speed 100 at 0.02 s moves the
        // bullet 2 units per step along local forward.
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
    private void OnEnable()
    {
        // Coroutines stop when the object is deactivated, so each enable starts a fresh lifetime
        // and an earlier hit leaves no pending countdown.
        StartCoroutine(DisableBullet());
        NoActiveBullet();
    }

    private void OnDisable()
    {
        ActiveBullet();
    }

    private void OnTriggerEnter(Collider collision)
    {
        // Contacts on layer 10 and with the shooter's own car, root or child, are ignored
        // completely: no spark, no damage, and the bullet keeps flying.
        if (collision.gameObject.layer != 10 && collision.gameObject != car && (collision.GetComponent<FindParent>() == null || collision.GetComponent<FindParent>()._parent != car))
        {
            if (collision.gameObject.tag == "enemie" || collision.gameObject.tag == "Player")
            {
                // A child collider without CarCharacteristics sends damage and push to its car
                // root through FindParent. Otherwise the hit object itself must carry Health.
                if (collision.gameObject.GetComponent<CarCharacteristics>() == null)
                {
                    if (collision.GetComponent<FindParent>() != null)
                    {
                        collision.GetComponent<FindParent>()._parent.GetComponent<Health>().TakeDamage(damageBullet, car);
                        // transform.forward has length 1 and the force mode defaults to Force, so
                        // the push is one unit in the bullet's direction at the hit point.
                        collision.GetComponent<FindParent>()._parent.GetComponent<Rigidbody>().AddForceAtPosition(transform.forward, transform.position);
                    }
                }
                else
                {
                    // A hit object carrying CarCharacteristics takes damage directly, with no
                    // push.
                    collision.gameObject.GetComponent<Health>().TakeDamage(damageBullet, car);

                }
                CreateSpark("enemie");
            }
            if (collision.gameObject.tag == "sand")
            {
                CreateSpark("sand");
            }
            if (collision.gameObject.tag == "stone")
            {
                CreateSpark("stone");
            }
            // Metal surfaces reuse the enemy spark and metal sounds.
            if (collision.gameObject.tag == "metall")
            {
                CreateSpark("enemie");
            }
            // Every accepted trigger contact ends the bullet, even one with none of these tags.
            TurnOff();

        }
       

    }
    void OnCollisionEnter(Collision collision)
    {
        // Solid collisions filter only layer 10: there is no owner check and no damage, and metall
        // gets no spark here.
        if (collision.gameObject.layer != 10)
        {
            if (collision.gameObject.tag == "enemie" || collision.gameObject.tag == "Player")
            {
                CreateSpark("enemie");
            }
            if (collision.gameObject.tag == "sand")
            {
                CreateSpark("sand");
            }
            if (collision.gameObject.tag == "stone")
            {
                CreateSpark("stone");
            }
            TurnOff();

        }
    }
    void ActiveBullet()
    {
        isReady = false;
    }
    void NoActiveBullet()
    {
        isReady = true;
    }
    void TurnOff()
    {
        // Clearing car means the object keeps no reference to its shooter once stopped.
        car = null;
        ActiveBullet();
        // Deactivation runs OnDisable, which clears isReady again, and stops the DisableBullet
        // countdown.
        gameObject.SetActive(false);
    }
    IEnumerator DisableBullet()
    {
        yield return new WaitForSeconds(timeToLiveBullet);
        TurnOff();
    }
    void CreateSpark(string _tag)
    {
        Quaternion sparkRotation = transform.rotation;
        switch (_tag)
        {
            case ("enemie"):
                GameObject CurrentSpark;
                CurrentSpark = Instantiate(spark, transform.position, sparkRotation);
                // The spark prefab must carry an AudioSource and metallSoundsSparks needs at least
                // one clip; the sand and stone cases check for the AudioSource.
                CurrentSpark.GetComponent<AudioSource>().clip = metallSoundsSparks[Random.Range(0, metallSoundsSparks.Count)];
                CurrentSpark.GetComponent<AudioSource>().Play();

                break;
            case ("sand"):
                CurrentSpark = Instantiate(sparkInpactSand, transform.position, sparkRotation);
                if(CurrentSpark.GetComponent<AudioSource>() != null)
                {
                    CurrentSpark.GetComponent<AudioSource>().clip = sandSoundsSparks[Random.Range(0, sandSoundsSparks.Count)];
                    CurrentSpark.GetComponent<AudioSource>().Play();
                }
              

                break;
            case ("stone"):
                CurrentSpark = Instantiate(sparkInpactStone, transform.position, sparkRotation);
                // Stone sparks take a fixed world rotation that turns forward to back, regardless
                // of the bullet's heading.
                CurrentSpark.transform.rotation = Quaternion.FromToRotation(Vector3.forward, Vector3.back);
                if (CurrentSpark.GetComponent<AudioSource>() != null)
                {
                    CurrentSpark.GetComponent<AudioSource>().clip = stoneSoundsSparks[Random.Range(0, stoneSoundsSparks.Count)];
                    CurrentSpark.GetComponent<AudioSource>().Play();
                }


                break;
            default:
                Instantiate(spark, transform.position, sparkRotation);

                break;
        }
    }
}
