/*
 * Plays the attached sound on spawn and pushes every rigidbody within radius away from the spawn
 * point, also pushing the parent body of colliders that carry FindParent.
 */
using System.Collections.Generic;
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public List<AudioClip> sounds;
    public float radius = 5f;
    public float power = 100000f;

    void Start()
    {
        GetComponent<AudioSource>().Play();
        // The fixed value here replaces whatever power was set in the inspector.
        power = 500000f;
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            if (hit.GetComponent<FindParent>() != null)
            {
                hit.GetComponent<FindParent>()._parent.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3f);
            }
            if (rb != null)
            {
                rb.AddExplosionForce(power, explosionPos, radius, 3f);
            }
        }
    }
}
