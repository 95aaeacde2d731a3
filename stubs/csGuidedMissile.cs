// Stand-in for the guided-missile script: turns toward Target when it has one and flies forward at the
// speed of its object's BulletMain.
using UnityEngine;

public class csGuidedMissile : MonoBehaviour
{
    public Transform Target;

    void Update()
    {
        if (Target != null) transform.rotation = Quaternion.LookRotation(Target.position - transform.position);
        transform.Translate(Vector3.forward * GetComponent<BulletMain>().speed * Time.deltaTime);
    }
}
