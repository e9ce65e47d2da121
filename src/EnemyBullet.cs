/*
 * Moves a bullet toward the spot where the PlayerBody-tagged object stood at spawn, by up to speed
 * units per frame. It removes the bullet after 3 seconds or on hitting the player body, a wall or
 * another enemy bullet.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyBullet : MonoBehaviour
{
    public float speed;

    public GameObject target;

    public Vector3 pos;

    public EnemyBullet() {
        speed = 1;
    }

    public void Start() {
        target = GameObject.FindGameObjectWithTag("PlayerBody");
        // The aim point is fixed once here, so the bullet does not follow the target's later
        // movement.
        pos = target.transform.position;
    }

    public void Update() {
        transform.position = Vector3.MoveTowards(transform.position, pos, speed);
        Destroy(gameObject, 3);
    }

    public void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag == "PlayerBody") {
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "Wall") {
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "EnemyBullet") {
            Destroy(gameObject);
            Destroy(collision.gameObject);
        }
    }
}
