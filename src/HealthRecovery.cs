/*
 * Spins a health pickup 3 degrees a frame around Y. When a collider with FindParent enters, it
 * restores that car's health to maximum, frees its spawn point and destroys the pickup's parent
 * object.
 */
using UnityEngine;

public class HealthRecovery : MonoBehaviour
{
    public GameObject root;
    public HealthPosition _position;

    float yRotation;


    void Start()
    {
        yRotation = root.transform.localEulerAngles.y; 
    }
    void Update()
    {
        root.transform.localRotation = Quaternion.Euler(0, yRotation, 0);
        yRotation -= 3f; 
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<FindParent>() != null)
        {
            print(col.transform.name);
            col.GetComponent<FindParent>()._parent.GetComponent<Health>().ReturnMaxHealth();
            _position.isEmpty = true;
            Destroy(gameObject.transform.parent.gameObject);
        }

    }
}
