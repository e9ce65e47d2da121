/*
 * Sets off an explosion as soon as the object starts. It spawns the particle prefab at spot and
 * pushes each listed enemy closer than safeDistance with AddExplosionForce from this object's
 * position. It messages those enemies, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Explosion_Effect : MonoBehaviour
{
    public float power;

    public float radius;

    public float upModifier;

    public Transform particals_system;

    private Transform theClonedExplosion;

    public Transform spot;

    public GameObject[] enemy;

    public float distance;

    public float safeDistance;

    public Explosion_Effect() {
        safeDistance = 20;
    }

    public void Start() {
        add_explosion();
    }

    public void Update() {
    }

    public void add_explosion() {
        Vector3 centre = transform.position;
        theClonedExplosion = (Transform)Instantiate(particals_system, spot.transform.position, spot.transform.rotation);
        int i = 0;
        while (i < enemy.Length) {
            // With safeDistance 20, an enemy 15 units away is pushed and messaged; one at exactly
            // 20 is not.
            distance = Vector3.Magnitude(transform.position - enemy[i].transform.position);
            Debug.Log("distance" + distance);
            if (distance < safeDistance) {
                enemy[i].rigidbody.AddExplosionForce(power, centre, radius, upModifier);
                // Index i maps to the name Enemy(i+1), so enemy[0] pairs with the object named
                // Enemy1. Unlike callRotate, the hitCount message requires a receiver, and Unity
                // logs an error if none exists.
                GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("Enemy" + (i + 1)).SendMessage("hitCount");
            }
            i++;
        }
        Destroy(gameObject);
    }

    public void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "launcher") {
            add_explosion();
        }
    }
}
