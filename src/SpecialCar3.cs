/*
 * Spins the drill about its local Y with its MeshCollider on while the shot button is down. On
 * release the spin slows until a step is 2 degrees or less, then snaps back to 0.
 */
using UnityEngine;

public class SpecialCar3 : Gun
{
    public GameObject drill;

    float _zLerp;
    float zRotation; 

    public override void Update()
    {
        if (ShotBTN.isPress)
        {
            drill.transform.localRotation = Quaternion.Euler(0, zRotation, 0);
            // This step is 500 times deltaTime, about 8.3 degrees a frame at 60 frames a second.
            _zLerp = Mathf.Lerp(0, 500, Time.deltaTime);
            zRotation -= _zLerp;
            drill.GetComponent<MeshCollider>().enabled = true;

        }
        else
        {
            if (_zLerp > 2f)
            {

                drill.transform.localRotation = Quaternion.Euler(0, zRotation, 0);
                 _zLerp =  Mathf.Lerp(_zLerp, 0, Time.deltaTime);
                zRotation -= _zLerp;

            }
            else
            {
                _zLerp = 0;
                zRotation = 0;
            }
            drill.GetComponent<MeshCollider>().enabled = false;
            
        }
    }

    public override void OnEnable()
    {

    }
}
