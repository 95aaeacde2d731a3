/*
 * Drives the player car's fire weapon. In each frame the shot button is down, it turns on emission
 * of the four fire systems, enables the FireCollider and keeps the fire sound going. In each frame
 * it is up, it turns all of these off and stops the sound. Start hands the FireCollider the parent
 * car.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialCar1 : Gun
{
    public ParticleSystem fire;
    public ParticleSystem fire1;
    public ParticleSystem fire2;
    public ParticleSystem fire3;
    public GameObject fireCollider;
    public AudioSource firegunSource;
    public List<AudioClip> firegunClips;
    public float fireDamage = .5f;

    public override void ShotGun()
    {
        base.ShotGun();
    }
    public override void Start()
    {
        base.Start();
        fireCollider.GetComponent<FireCollider>().car = _parent.gameObject;
    }
    void EnableGunEffect()
    {
        ParticleSystem.EmissionModule e = fire.emission;
        e.enabled = true;
        ParticleSystem.EmissionModule e1 = fire1.emission;
        e1.enabled = true;
        ParticleSystem.EmissionModule e2 = fire2.emission;
        e2.enabled = true;
        ParticleSystem.EmissionModule e3 = fire3.emission;
        e3.enabled = true;
    }
    void DisableGunEffect()
    {
        ParticleSystem.EmissionModule e = fire.emission;
        e.enabled = false;
        ParticleSystem.EmissionModule e1 = fire1.emission;
        e1.enabled = false;
        ParticleSystem.EmissionModule e2 = fire2.emission;
        e2.enabled = false;
        ParticleSystem.EmissionModule e3 = fire3.emission;
        e3.enabled = false;
    }
    public override void Update()
    {
        // Gun's own Update runs before the fire logic.
        base.Update();
        if (ShotBTN.isPress)
        {
            EnableGunEffect();
            fireCollider.GetComponent<FireCollider>().EnableCollider();

            if (!firegunSource.isPlaying)
            {
                // firegunClips needs at least six clips; clip 5 restarts whenever it finishes
                // while the button is held.
                firegunSource.clip = firegunClips[5];
                firegunSource.Play();
            }
        }
        else
        {
            DisableGunEffect();
            fireCollider.GetComponent<FireCollider>().DisableCollider();
            firegunSource.Stop();
        }
    }
}
