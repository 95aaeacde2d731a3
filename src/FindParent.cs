/*
 * Sits on a car's collider object. On enable it registers itself as the car's mainCollider, and it
 * copies renderer visibility into the car's isVisible flag.
 */
using UnityEngine;

public class FindParent : MonoBehaviour {
    public GameObject _parent;
    void OnEnable()
    {
        _parent.GetComponent<CarCharacteristics>().mainCollider = gameObject;

    }
    void OnBecameVisible()
    {
        if (_parent.GetComponent<CarCharacteristics>() != null)
        _parent.GetComponent<CarCharacteristics>().isVisible = true;
    }
    void OnBecameInvisible()
    {
        if (_parent.GetComponent<CarCharacteristics>() != null)
            _parent.GetComponent<CarCharacteristics>().isVisible = false;
    }
}
