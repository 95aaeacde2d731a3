/*
 * Flamethrower weapon whose damage is done by a separate trigger, FireCollider. Start hands that
 * collider the owning car and, for a bot, switches it on for good. Each frame, while a player
 * holds the fire button, the four flame emissions, the collider and a looping sound are on;
 * releasing turns them off. A bot instead follows FireCollider.canFire for the flames and sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class Firegun : Gun
{
    public ParticleSystem fire, fire1, fire2, fire3;
    public GameObject fireCollider;
    public AudioSource firegunSource;
    public List<AudioClip> firegunClips;

    public float fireDamage = 0.5f;

	public override void ShotGun () {
        base.ShotGun();

    }

    public override void Start()
    {
        base.Start();
        // FireCollider reads car in its trigger callback, so it is set before the collider can be
        // enabled below.
        fireCollider.GetComponent<FireCollider>().car = _parent.gameObject;
        if (_parent.isBot)
        {
            fireCollider.GetComponent<FireCollider>().EnableCollider();
        }
    }

    private void EnableGunEffect()
    {
        // EmissionModule is a handle onto the particle system, so setting enabled on the local
        // copy changes the system itself.
        ParticleSystem.EmissionModule main = fire.emission;
        ParticleSystem.EmissionModule main1 = fire1.emission;
        ParticleSystem.EmissionModule main2 = fire2.emission;
        ParticleSystem.EmissionModule main3 = fire3.emission;

        main.enabled = true;
        main1.enabled = true;
        main2.enabled = true;
        main3.enabled = true;
    }

    private void DisableGunEffect()
    {
        ParticleSystem.EmissionModule main = fire.emission;
        ParticleSystem.EmissionModule main1 = fire1.emission;
        ParticleSystem.EmissionModule main2 = fire2.emission;
        ParticleSystem.EmissionModule main3 = fire3.emission;
        
        main.enabled = false;
        main1.enabled = false;
        main2.enabled = false;
        main3.enabled = false;
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
        if (!_parent.isBot)
        {
            if (ShotBTN.isPress)
            {
                EnableGunEffect();
                fireCollider.GetComponent<FireCollider>().EnableCollider();
                
                // The isPlaying check keeps the clip from restarting every frame; firegunClips
                // needs at least six entries for index 5.
                if (!firegunSource.isPlaying)
                {
                    firegunSource.clip = firegunClips[5];
                    firegunSource.Play();
                }

            }
            else
            {
                DisableGunEffect();
                firegunSource.Stop();
                fireCollider.GetComponent<FireCollider>().DisableCollider();
            }
        }
        else
        {
            if (fireCollider.GetComponent<FireCollider>().canFire)
            {

                EnableGunEffect();
                if (!firegunSource.isPlaying)
                {
                    firegunSource.clip = firegunClips[5];
                    firegunSource.Play();
                }
            }
            else
            {
                firegunSource.Stop();
                DisableGunEffect();
            }
          
        }
        
    }

}
