/*
 * Player-only melee weapon: the hammer's mesh collider is enabled only while fire is held;
 * OnEnable skips Gun's setup.
 */
using UnityEngine;

public class Jackhammer : Gun
{
    public GameObject hammer;

	
	// Update is called once per frame
	public override void Update () {

        if (ShotBTN.isPress)
        {
            hammer.GetComponent<MeshCollider>().enabled = true;

        }
        else
        {
            hammer.GetComponent<MeshCollider>().enabled = false;
        }

    }


    public override void OnEnable()
    {
        
    }
}
