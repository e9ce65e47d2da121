/*
 * Spawns enemy shots on a timer while this component is enabled. Enemy7 turns it on from Rotate
 * and off in its death steps. The static is_game_over is shared by every instance, is cleared in
 * Start, and halts firing while true.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyFire : MonoBehaviour
{
    public GameObject Bullet;

    public float fireRate;

    public float nextShot;

    public GameObject fireSpot;

    public Transform target;

    public AudioClip fireSound;

    [NonSerialized]
    public static bool is_game_over;

    public EnemyFire() {
        fireRate = 0.5f;
        nextShot = 0.01f;
    }


    public void Start() {
        is_game_over = false;
        PlayerPrefs.GetInt("ON");
    }

    /// <summary>
    /// Fires a Bullet from fireSpot every fireRate seconds until the game is over.
    /// </summary>
    public void Update() {            
        if (is_game_over) {
                
        } else if (!(Time.time < nextShot)) {
            Instantiate(Bullet, fireSpot.transform.position, fireSpot.transform.rotation);
            // With fireRate 0.5, a shot at Time.time 3.0 sets nextShot to 3.5, so there are at
            // most two shots per second.
            nextShot = Time.time + fireRate;
            if (PlayerPrefs.GetInt("ON") == 0) {
                audio.PlayOneShot(fireSound);
            }
        }
    }
}
