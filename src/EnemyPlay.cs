/*
 * Patrols this enemy between p1 and p2 until callRotate, then keeps turning it toward the
 * Player-tagged object with the standing fire clip. Hits tagged lazer shrink a health bar. Each
 * move() run takes at most one step per leg and may pause 3 seconds at an end. Update starts a run
 * only while moving is false, and OnDisable clears that flag, so the patrol advances one step per
 * run.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyPlay : MonoBehaviour
{
    public GameObject lazer_Pref;

    public float fireRate;

    public float nextShot;

    public Transform frnd;

    /// <summary>
    /// Attack reads indexes 0 and 1, so it needs at least two entries.
    /// </summary>
    public Transform[] frndArray;

    public Transform target;

    public int moveSpeed;

    public int rotationSpeed;

    public int maxDistance;

    public Transform ME;

    public float frndDistance;

    public float range;

    /// <summary>
    /// The starting rotation, boxed; Attack unboxes it to snap back when the enemy is out of range.
    /// </summary>
    public object getIntial;

    public Vector3 targetPos;

    public float speed;

    private Vector3 dir;

    private float direction;

    public bool ready;

    public bool reverse;

    public GameObject p1;

    public GameObject p2;

    public GUITexture healthbar;

    public bool die;

    private bool moving;

    public EnemyPlay() {
        fireRate = 0.5f;
        nextShot = 0.01f;
        moveSpeed = 2;
        rotationSpeed = 1;
        range = 100;
        speed = 1;
    }

    public void Awake() { 
        ME = transform;
    }

    public void Start() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;
        targetPos = target.transform.position;
        getIntial = ME.rotation;
        ready = true;
        Debug.Log("P" + p1.transform.position);
    }

    public void Update() {
        if (!die && !moving) {
            // One patrol coroutine at a time: the next starts once this one, idle waits
            // included, has ended.
            StartCoroutine(move());
        }
    }

    /// <summary>
    /// Each pass overwrites frndDistance, so only the distance to frndArray[1] is compared. Within
    /// range (100 by default) the enemy eases toward the target; otherwise it snaps back to the
    /// rotation saved in Start.
    /// </summary>
    public void Attack() {        
        for (int i = 0; i <= 1; i++) {
            frndDistance = Vector3.Distance(ME.position, frndArray[i].transform.position);
        }
        if (frndDistance < range) {
            ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        } else {
            transform.rotation = (Quaternion)getIntial;
        }
    }

    public IEnumerator move() {
        moving = true;
        animation.wrapMode = WrapMode.Loop;
        animation.Play("Walk");
        animation["Walk"].speed = 0.8f;
        if (ready) {
            // p1 is turned to yaw 230 before its rotation is copied, so each step toward it faces
            // that way.
            p1.transform.eulerAngles = new Vector3(0, 230, 0);
            ME.rotation = p1.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, p1.transform.position, speed * Time.deltaTime);
        }
        if (transform.position == p1.transform.position) {
            // Cleared before the wait, so after the 3 second idle this call heads for p2.
            ready = false;
            animation.Play("Idle");
            yield return new WaitForSeconds(3);
        }
        // Runs in the same call right after the 3 second wait at p1, so the first step toward p2
        // follows the idle without an extra frame.
        if (!ready) {            
            animation.Play("Walk");
            animation["Walk"].speed = 0.8f;
            ME.rotation = p2.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, p2.transform.position, speed * Time.deltaTime);
        }
        if (transform.position == p2.transform.position) {
            p1.transform.eulerAngles = new Vector3(10, 200, 0);
            animation.Play("Idle");
            yield return new WaitForSeconds(3);
            // Only set after the 3 second idle, so the walk back to p1 starts then.
            ready = true;
        }
        // Clearing the flag lets the next Update start the next step.
        moving = false;
    }

    // Deactivation ends the patrol coroutine, so reactivation starts a new one.
    public void OnDisable() {
        moving = false;
    }

    /// <summary>
    /// Takes one step toward p1 at speed × deltaTime, facing p1's rotation, without touching ready
    /// or the patrol coroutine.
    /// </summary>
    public void reverseMove() {
        ME.rotation = p1.transform.rotation;
        transform.position = Vector3.MoveTowards(transform.position, p1.transform.position, speed * Time.deltaTime);
        Debug.Log("reverseMove");
        Debug.Log(reverse);
    }

    /// <summary>
    /// Runs every 0.01 seconds once callRotate schedules it. PlayMode.StopAll stops the walk and
    /// idle clips so only the fire clip plays.
    /// </summary>
    public void Rotate() {        
        ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        animation.Play("StandingFire", PlayMode.StopAll);
    }

    public void callRotate() {
        // Setting die stops Update from starting new patrol coroutines; one already waiting still
        // goes on once.
        InvokeRepeating("Rotate", 0.01f, 0.01f);           
        die = true;
        Debug.Log("SENDDDDDDDDDDD");
    }

    /// <summary>
    /// Each collision with an object tagged lazer takes 0.02 off the bar's x scale, so a bar at
    /// scale 1 reaches 0 after 50 hits.
    /// </summary>
    public void OnCollisionEnter(Collision collision) {        
        if (collision.gameObject.tag == "lazer") {
            Debug.Log("collision");
            Vector3 scale = healthbar.transform.localScale;
            scale.x -= 0.02f;
            healthbar.transform.localScale = scale;
        }
    }
}
