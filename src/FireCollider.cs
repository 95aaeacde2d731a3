using UnityEngine;

/// <summary>
/// Flame hit volume. A target inside takes the car's activeDamage on every physics step while it
/// stays, with no cooldown.
/// </summary>
public class FireCollider : MonoBehaviour {
    public GameObject car;
    public bool canFire;
    // Use this for initialization
    void Start () {
        canFire = false;
	}
	


    public void EnableCollider()
    {
        GetComponent<BoxCollider>().enabled = true;

    }
    public void DisableCollider()
    {
        GetComponent<BoxCollider>().enabled = false;

    }

    private void OnTriggerStay(Collider col)
    {

        // For bots, canFire follows the last collider touched: true for a live car, false for
        // anything else, a destroyed car or a collider leaving. Firegun reads it to drive the
        // flames.
        if ((car.GetComponent<CarCharacteristics>().isBot))
        {    
            if (col.tag == "enemie" || col.tag == "Player")
            {
                if (!col.GetComponent<FindParent>()._parent.GetComponent<Health>().isDestroy)
                {
                    canFire = true;

                    col.GetComponent<FindParent>()._parent.GetComponent<Health>().TakeDamage(car.GetComponent<CarCharacteristics>().activeDamage, car);
                }
                else
                {
                    canFire = false;
                }
               
            }
            else
            {
                
                canFire = false;
            }

        }
        else
        {
            // Player flames hurt only colliders tagged "enemie", and those colliders must carry
            // FindParent.
            if (col.tag == "enemie")
            {

                col.GetComponent<FindParent>()._parent.GetComponent<Health>().TakeDamage(car.GetComponent<CarCharacteristics>().activeDamage, car);
            }

        }

    }

    private void OnTriggerExit(Collider col)
    {
        canFire = false;
    }

}
