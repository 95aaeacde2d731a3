/*
 * Locks the player car's rocket gun onto one enemy before firing a guided missile at it. While
 * there is no lock and the car's weapon type is selfGuidedRocket, Guided runs each frame and keeps
 * enemies tagged enemie within 40 degrees of forward and 70 units. ChangeTarget then adds frame
 * time to timer while the same one stays first. Past 4 seconds TargetCaptured sets canShot and
 * shows the captured sprite. A press of the shot button then fires at SingleTarget and starts a
 * 3-second reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SelfGuidedWeapon : Gun
{
    public List<AudioClip> rocketClips;
    public AudioSource rocketSource;
    bool isReload;
    bool targetOnAim;
    bool canShot;
    public GameObject SingleTarget;
    GameObject oldTarget;
    public float timer;
    private float AbleToLockDistance = 70.0F;
    private float LockedObjectAngle = 40.0F;
    /// <summary>
    /// The prefab gets speed, strength and the parent car's activeDamage before Instantiate, so the
    /// new rocket starts with them; _target must not be null.
    /// </summary>
    public override void ShotGun(GameObject _target)
    {
        base.ShotGun(_target);
        if (bulletPrefab)
        {
            rocketSource.clip = rocketClips[Random.Range(0, rocketClips.Count)];
            rocketSource.Play();
            bulletPrefab.GetComponent<RocketBullet>().speed = speedBullet;
            bulletPrefab.GetComponent<RocketBullet>().strenghtBullet = strenghtBullet;
            bulletPrefab.GetComponent<RocketBullet>().damageBullet = _parent.GetComponent<CarCharacteristics>().activeDamage;
            GameObject Rocket = Instantiate(bulletPrefab, activeGun.gameObject.transform.position, activeGun.gameObject.transform.rotation);
            Rocket.GetComponent<BulletMain>().car = _parent.gameObject;
            Rocket.transform.position = activeGun.gameObject.transform.position;
            Rocket.GetComponent<csGuidedMissile>().Target = _target.transform;            
            ResetAIM();
            timer = 0;
            ShotBTN.isPress = false;
        }
    }
    /// <summary>
    /// Angle in degrees between this transform's forward and the direction to the target, from 0 to
    /// 180: straight ahead is 0, directly behind is 180.
    /// </summary>
    private float AngleValue(Transform Target, Transform _Transform)
    {
        Vector3 dirToTarget = (Target.transform.position - _Transform.position).normalized;
        float angle = Vector3.Angle(dirToTarget, _Transform.forward);
        return angle;
    }
    void TargetCaptured(GameObject _target)
    {
        print("TargetCaptured");
        canShot = true;
        AIMPosition.Instance.aim.GetComponent<Image>().sprite = AIMPosition.Instance.capturedTarget;
    }
    void AnimatedAim(GameObject _target)
    {
        // At 60 frames a second timer gains about 0.017 a frame. Up to 1, each frame resets the
        // aim; from 1 to 4 nothing changes; after about 240 frames the lock is taken.
        if (timer > 1)
        {
            if (timer > 4)
            {
                TargetCaptured(_target);
            }
        }
        else
        {
            ResetAIM();
        }
    }
    void Guided()
    {
        SingleTarget = null;


        List<GameObject> Enemies1 = new List<GameObject>();
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag("enemie");
        for (int i = 0; i < Enemies.Length; i++)
        {
            if (Enemies[i])
            {
                float angle = AngleValue(Enemies[i].transform, transform);
                float distance = (Enemies[i].transform.position - transform.position).magnitude;
                if (angle <= LockedObjectAngle & distance < AbleToLockDistance)
                {
                    Enemies1.Add(Enemies[i]);
                }
            }
        }
        // With nobody in range, lock progress is lost.
        if (Enemies1.Count == 0)
        {
            ResetAIM();
            timer = 0;
        }
        for (int i = 0; i < Enemies1.Count; i++)
        {            
            if (Enemies1[i])
            {
                float angle = AngleValue(Enemies1[i].transform, transform);
                float distance = (Enemies1[i].transform.position - transform.position).magnitude;
                if (angle <= LockedObjectAngle & distance < AbleToLockDistance)
                {
                    // Always takes the first candidate in FindGameObjectsWithTag order, not the
                    // nearest or the most centred.
                    SingleTarget = Enemies1[0];                    
                    if (!canShot)
                    {
                        ChangeTarget(SingleTarget);
                    }                   
                    // One target a frame, so the timer grows once a frame however many are in sight.
                    break;
                }
            }
        }
    }
    void ChangeTarget(GameObject _target)
    { 
        AIMPosition.Instance.aim.GetComponent<Image>().sprite = AIMPosition.Instance.deafaultTarget;
        // The same target as last frame keeps its time; a new one restarts timer at 0 before this
        // frame's time is added.
        if (oldTarget == SingleTarget)
        {
        }
        else
        {
            oldTarget = _target;
            timer = 0;
        }
            timer += Time.deltaTime;
        if(!canShot)
        AnimatedAim(oldTarget);
    }
    public void ResetAIM()
    {
        canShot = false;
        SingleTarget = null;
        if (AIMPosition.Instance != null)
        {
            AIMPosition.Instance.aim.GetComponent<Image>().sprite = AIMPosition.Instance.deafaultTarget;
        }
    }
    IEnumerator Reload(GameObject _target)
    {
        
        yield return new WaitForSeconds(3f);
        isReload = false;
    }
    /// <summary>
    /// Until this clears isReload 3 seconds later, Update ignores the shot button even with a lock.
    /// </summary>
    IEnumerator Reload()
    {

        yield return new WaitForSeconds(3f);
        isReload = false;
    }
    /// <summary>
    /// Bot cars do nothing here, and base.Update is not called.
    /// </summary>
    public override void Update()
    {
        if(!_parent.GetComponent<CarCharacteristics>().isBot)
        {
            if (!canShot && _parent.GetComponent<CarCharacteristics>()._type == Characteristics.weaponType.selfGuidedRocket)
            {
                Guided();
            }
            if (ShotBTN.isPress && canShot && !isReload)
            {
                canShot = false;
                isReload = true;
                StartCoroutine(Reload());
                ShotGun(SingleTarget);
                ResetAIM();
            }
        }
        
    }
}
