/*
 * Hammer head that deals timed damage to touching enemies. OnEnable takes the damage from the
 * owning car's activeDamage. While fire is held, Update sets isDamage and starts reload, which
 * plays the hit sound and clears the flag after timeReload seconds. OnTriggerStay hurts an enemy
 * only while isDamage is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JackhammerObject : MonoBehaviour
{

    public ParticleSystem sparks;

    bool isDamage;
    GameObject currentTarget;
    public AudioSource soundEffect;
    public GameObject _parent;
    /// <summary>
    /// OnEnable replaces this with the car's activeDamage.
    /// </summary>
    float damage = 50;
    float timeReload = 0.3f;

    void OnEnable()
    {
        damage = _parent.GetComponent<CarCharacteristics>().activeDamage;
        DisableGunEffect();
        isDamage = false;
    }
    private void OnTriggerEnter(Collider collision)
    {

    }

    void Update()
    {
        if (!ShotBTN.isPress)
        {
            DisableGunEffect();
        }
        else
        {

            if (!isDamage)
            {

                isDamage = true;
                StartCoroutine(reload());


            }

        }


    }

    private void OnTriggerStay(Collider collision)
    {
        if (collision.transform.tag == "enemie")
        {
            currentTarget = collision.transform.gameObject;

            if (collision.transform.GetComponent<FindParent>() != null && !isDamage)
            {
                // Damage goes to the Health on FindParent's _parent and is credited to Main3D's
                // player car, not to _parent.
                collision.transform.GetComponent<FindParent>()._parent.GetComponent<Health>().TakeDamage(damage, Main3D.Instance.playerCar);
                EnableGunEffect();
            }

        }
    }

    void OnTriggerExit(Collider collision)
    {
        DisableGunEffect();
    }


    private void EnableGunEffect()
    {
        ParticleSystem.EmissionModule main = sparks.emission;

        main.enabled = true;

    }

    public void DisableGunEffect()
    {
        ParticleSystem.EmissionModule main = sparks.emission;

        main.enabled = false;
    }

    IEnumerator reload()
    {
        // The sound plays at the start of each 0.3 s cycle.
        soundEffect.Play();
        yield return new WaitForSeconds(timeReload);
        isDamage = false;
    }
}
