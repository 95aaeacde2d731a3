/*
 * Damages enemies touching this trigger. In each physics step that an object tagged enemie with
 * FindParent stays inside, its parent's Health takes damage credited to Main3D's player car, and
 * the sparks turn on. The damage is the parent car's activeDamage, read on enable. Sparks turn off
 * on exit, on enable and in any frame the shot button is up.
 */
using UnityEngine;

public class Drill : MonoBehaviour
{
   public GameObject _parent;
    public ParticleSystem sparks;
    GameObject currentTarget;

   
    float damage = 5;

    void OnEnable()
    {
        damage = _parent.GetComponent<CarCharacteristics>().activeDamage;
        DisableGunEffect();
    }
    void OnTriggerEnter(Collider collision)
    {
    }
    void Update()
    {
        if(!ShotBTN.isPress)
        {            
            DisableGunEffect();
        }
        
    }

    /// <summary>
    /// Damage is dealt per physics step and is not scaled by time, so the rate follows the fixed
    /// timestep.
    /// </summary>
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
