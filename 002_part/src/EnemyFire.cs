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
        fireRate = (float)0.5;
        nextShot = (float)0.01;
    }

    static EnemyFire() {
    }

    public void Start() {
        is_game_over = false;
        // The return value is discarded, so this line has no effect.
        PlayerPrefs.GetInt("ON");
    }

    public void Update() {            
        if (is_game_over) {
                
        }
    }
}
