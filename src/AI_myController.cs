/*
 * Picks chase targets for an AI car steered by RCC_AICarController, and picks again when the car
 * gets within 10 units of a target. FindTarget rolls twice. Half the time it chases a car, either
 * a random car on track or the player car. Otherwise it heads to a random start position or to the
 * player car. It rerolls recursively when the pick is this car itself or the previous target.
 */
using System.Linq;
using UnityEngine;

public class AI_myController : MonoBehaviour
{

    Transform target;
    Transform oldTarget;
    // Use this for initialization
    void Start()
    {
        // Chase mode is forced before the first target is assigned.
        GetComponent<RCC_AICarController>()._AIType = RCC_AICarController.AIType.ChasePlayer;
        FindTarget();
    }
    public void FindTarget()
    {
        int r = Random.Range(0, 100);
        if (r < 50)  //to hunt cars
        {
            int c = Random.Range(0, 100);
            if (c < 50) // for random car on track, we won't hunt for our car
            {
                int i = Random.Range(0, Main3D.Instance.carsOnTrack.Count);
                // A null or destroyed entry in carsOnTrack falls back to the player car.
                if (Main3D.Instance.carsOnTrack[i] != null)
                {
                    GetComponent<RCC_AICarController>().targetChase = Main3D.Instance.carsOnTrack[i].transform;
                }
                else
                {
                    GetComponent<RCC_AICarController>().targetChase = Main3D.Instance.playerCar.transform;
                }
            }
            else // our car
            {
                GetComponent<RCC_AICarController>().targetChase = Main3D.Instance.playerCar.transform;
            }
            target = GetComponent<RCC_AICarController>().targetChase;
            if (target == gameObject.transform || target == oldTarget) // then again if same target
            {
                FindTarget();
                return;
            }
            else
            {
                // Clearing target here means Update never re-picks while a car is being chased;
                // only picks from the start-position branch are re-rolled on arrival.
                oldTarget = target;
                target = null;
            }
        }
        else
        {
            int c = Random.Range(0, 100);
            if (c < 50) // for random start pos
            {
                target = Main3D.Instance.startPos[Random.Range(0, Main3D.Instance.startPos.Length)].transform;
            }
            else // our car
            {
                target = Main3D.Instance.playerCar.transform;
            }
            if (target == oldTarget) // then again if same target
            {
                FindTarget();
                return;
            }
            else
            {
                oldTarget = target;
            }
            GetComponent<RCC_AICarController>().targetChase = target;
        }
    }
    // Update is called once per frame
    void Update()
    {

        if (target != null)
        {
            // Distance is measured in this car's local space; under 10 units a new target is
            // chosen.
            if (transform.InverseTransformPoint(target.transform.position).magnitude < 10)
            {
                FindTarget();
            }
            else
            {
            }
        }
    }
}
