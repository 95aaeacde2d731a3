/*
 * On a press of the shot button while ready, spends readiness for 5 seconds and calls SpecialShot.
 * SpecialShot pushes rigidbodies within 25 units away from the car. It also stops for 2 seconds
 * the engine of each car other than Main3D's player car whose hit collider carries FindParent.
 * Finally it shows a flash on the car for 3 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialCar2 : Gun
{
    bool isready;
    public GameObject flashPrefab;
    float radius = 25.0F;
    float power = 200000.0F;   

    void Start()
    {
        isready = true;
    }
    public override void Update()
    {      
        if (ShotBTN.isPress)
        {
            // Logs in every frame the button is down, ready or not.
            print("boom");
            if (isready)
            {
                isready = false;
                StartCoroutine(Reload());                
                SpecialShot();
            }
            
        }
        else
        {

        }

    }
    void SpecialShot()
    {
        Vector3 explosionPos = transform.position;
        // A car hit through several colliders is pushed and has its engine stopped once per
        // collider.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            if (hit.GetComponent<FindParent>() != null)
            {
                print(hit.name);
                if (hit.GetComponent<FindParent>()._parent != Main3D.Instance.playerCar)
                {
                    hit.GetComponent<FindParent>()._parent.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0F);
                    StartCoroutine(DelayStartEngine(hit.GetComponent<FindParent>()._parent.GetComponent<RCC_CarControllerV3>()));
                }
            }
            if (rb != null)
                rb.AddExplosionForce(power, explosionPos, radius, 3.0F);
        }

        GameObject curForse = Instantiate(flashPrefab, transform.position, Quaternion.identity);
        curForse.transform.parent = _parent.transform;
        curForse.transform.localScale = Vector3.one;
        Destroy(curForse,3);
    }
    IEnumerator DelayStartEngine(RCC_CarControllerV3 _car)
    {
        _car.KillEngine();
        yield return new WaitForSeconds(2f);
        _car.StartEngine();
        
    }
    IEnumerator Reload()
    {
        yield return new WaitForSeconds(5f);
        isready = true;
    }
}
