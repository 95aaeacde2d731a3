/*
 * Player-only saw weapon: the saw's mesh collider is enabled only while fire is held; OnEnable
 * skips Gun's setup.
 */
using UnityEngine;

public class Saw : Gun
{
    public GameObject saw;

	
	// Update is called once per frame
	public override void Update () {

        if (ShotBTN.isPress)
        {
            saw.GetComponent<MeshCollider>().enabled = true;

        }
        else
        {
            saw.GetComponent<MeshCollider>().enabled = false;
        }

    }


    public override void OnEnable()
    {
        
    }
}
