/*
 * Spins both saws about their local X with their MeshColliders on while the shot button is down.
 * On release each frame's step shrinks by a factor of one minus deltaTime until it is 2 degrees or
 * less, then both snap back to 0.
 */
using UnityEngine;

public class SpecialCar4 : Gun
{
    public GameObject sawLeft;
    public GameObject sawRight;
    public GameObject sawRootLeft;
    public GameObject sawRootRight;
    float zRotation;
    float _zLerp = 0;
    public override void Update()
    {
        if (ShotBTN.isPress)
        {
            sawRootLeft.transform.localRotation = Quaternion.Euler(zRotation,0,0);
            sawRootRight.transform.localRotation = Quaternion.Euler(zRotation, 0, 0);
            _zLerp = Mathf.Lerp(0, 500, Time.deltaTime);
            zRotation += _zLerp;
            sawLeft.GetComponent<MeshCollider>().enabled = true;
            sawRight.GetComponent<MeshCollider>().enabled = true;
        }
        else
        {
            if (_zLerp > 2f)
            {

                sawRootLeft.transform.localRotation = Quaternion.Euler(zRotation, 0, 0);
                sawRootRight.transform.localRotation = Quaternion.Euler(zRotation, 0, 0);
                // At 60 frames a second, a step of 8.3 degrees falls below 2 in about 85 frames.
                _zLerp = Mathf.Lerp(_zLerp, 0, Time.deltaTime);
                zRotation += _zLerp;

            }
            else
            {
                _zLerp = 0;
                zRotation = 0;
            }
            sawLeft.GetComponent<MeshCollider>().enabled = false;
            sawRight.GetComponent<MeshCollider>().enabled = false;
        }
    }
    public override void OnEnable()
    {

    }
}
