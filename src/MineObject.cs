/*
 * A mine that arms one second after each enable and, once armed, explodes on contact with an
 * object tagged Player or enemie.
 */
using System.Collections;
using UnityEngine;

public class MineObject : MonoBehaviour
{
    public GameObject car;
    public GameObject explosion;

    bool canExplosion;
    float radius = 5f;
    float power = 350000f;

    void OnEnable()
    {
        canExplosion = false;
        StartCoroutine(DelayToExplosion());
    }

    IEnumerator DelayToExplosion()
    {
        yield return new WaitForSeconds(1f);
        canExplosion = true;
    }

    /// <summary>
    /// Spawns the explosion prefab at the mine's position and rotation and removes the mine;
    /// public, so it can also be set off directly.
    /// </summary>
    public void ExplosionThis()
    {
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (canExplosion)
        {
            if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "enemie")
            {
                ExplosionThis();
            }
        }
    }
}
