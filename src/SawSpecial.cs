/*
 * Damages enemies touching this trigger. In each physics step that an object tagged enemie with
 * FindParent stays inside, its parent's Health takes damage credited to Main3D's player car, and
 * the sparks turn on. Sparks turn off on enable, on exit and in frames the shot button is up.
 */
using UnityEngine;

public class SawSpecial : MonoBehaviour
{
    public GameObject _parent;
    public ParticleSystem sparks;
    GameObject currentTarget;


    float damage = 5;

    void OnEnable()
    {
        DisableGunEffect();
    }
    void Start()
    {
    }
    void Update()
    {        
        if (!ShotBTN.isPress)
        {
            // Damage is refreshed from the parent car only in frames the button is up, so it stays
            // 5 until the first such frame.
            damage = _parent.GetComponent<CarCharacteristics>().activeDamage;
            DisableGunEffect();            
        }

    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.transform.tag == "enemie")
        {
            currentTarget = collision.transform.gameObject;

            if (collision.transform.GetComponent<FindParent>() != null)
            {
                collision.transform.GetComponent<FindParent>()._parent.GetComponent<Health>().TakeDamage(damage, Main3D.Instance.playerCar);
                EnableGunEffect();
            }
        }
    }


    void OnTriggerExit(Collider collision)
    {
        DisableGunEffect();
    }
    void EnableGunEffect()
    {

        ParticleSystem.EmissionModule e = sparks.emission;
        e.enabled = true;

    }
    public void DisableGunEffect()
    {

        ParticleSystem.EmissionModule e = sparks.emission;
        e.enabled = false;

    }
}
