/*
 * Destroys its object half a second after each enable.
 */
using UnityEngine;

public class Spark : MonoBehaviour
{
    void Start()
    {

    }

    void OnEnable()
    {
        Destroy(gameObject, 0.5f);
    }
}
