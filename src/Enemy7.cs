/*
 * Drives one enemy that patrols between point1 and point2 until callRotate, then turns toward the
 * Player-tagged object and shoots until hitCount starts a one-time death. Update calls move()
 * while hit and die are both false. callRotate sets hit and repeats Rotate every 0.01 seconds,
 * which enables this object's EnemyFire. After hitCount, the next Update counts the kill through
 * getData, stops the firing and Rotate, and sets the static done7.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy7 : MonoBehaviour
{
    public Transform target;

    public float moveSpeed;

    public float rotationSpeed;

    public Transform ME;

    public object getIntial;

    public float speed;

    private Vector3 dir;

    private float direction;

    /// <summary>
    /// Set by callRotate and cleared nowhere in this class, so once it is true Update stops calling
    /// move() and the patrol does not resume.
    /// </summary>
    public bool hit;

    public bool fire;

    public bool die;

    public bool once;

    public bool ready;

    public GameObject point1;

    public GameObject point2;

    /// <summary>
    /// Static, so one flag is shared by every Enemy7. Start and GameOver.clearData reset it, the
    /// death steps set it, and while it is true hitCount does nothing.
    /// </summary>
    [NonSerialized]
    public static bool done7;

    public int dieCounter;

    private float timer;

    public Enemy7() {
        moveSpeed = 2;
        rotationSpeed = 1;
        speed = 10;
    }


    public void Awake() { 
        ME = transform;
    }

    public void Start() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;
        getIntial = ME.rotation;
        ready = true;
        die = false;
        dieCounter = 0;
        // Statics outlive scene loads, so the shared flag is cleared here as well.
        done7 = false;
    }

    public void Update() {
        if (!hit && !die) {
            move();            
        }
        if (once && die) {
            // getData runs before once is cleared, so each death counts one kill. The EnemyFire on
            // the object named Enemy7 is then disabled, stopping the shots that Rotate enabled.
            getData();
            ((EnemyFire)GameObject.Find("Enemy7").GetComponent(typeof(EnemyFire))).enabled = false;
            // Cancels every pending Rotate schedule at once, including extra ones from repeated
            // callRotate calls.
            CancelInvoke("Rotate");
            animation.wrapMode = WrapMode.ClampForever;
            animation.Play("Take 001");
            animation["Take 001"].speed = 0.6f;
            once = false;      
            done7 = true;
        }
    }

    /// <summary>
    /// Called every frame while neither hit nor dying; it restarts the walk animation each frame
    /// before the checks below pick walk or idle.
    /// </summary>
    public void move() {
        animation.wrapMode = WrapMode.Loop;
        animation.Play("walk");
        animation["walk"].speed = 0.6f;
        // MoveTowards moves at most moveSpeed × deltaTime, e.g. 2 × 0.02 = 0.04 units in a 50 fps
        // frame. It lands exactly on point1 once the gap is smaller, which lets the equality check
        // below fire.
        if (ready) {
            ME.rotation = point1.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
        }
        // At point1 idle time builds up in timer. At 5 seconds, ready turns false and timer
        // returns to 0, so the block below takes the first step toward point2 in the same frame.
        if (transform.position == point1.transform.position) {
            animation.Play("idle");
            timer += Time.deltaTime;
            if (timer >= 5) {
                ready = false;
                timer = 0;
            }
        }
        if (!ready) {            
            animation.Play("walk");
            animation["walk"].speed = 0.8f;
            ME.rotation = point2.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
        }
        if (transform.position == point2.transform.position) {
            // Sets point1 to a fixed yaw of 50 degrees, so the rotation copied from point1 on the
            // next leg faces that way.
            point1.transform.eulerAngles = new Vector3(0, 50, 0);
            animation.Play("Idle1");
            timer += Time.deltaTime;
            if (timer >= 5) {
                ready = true;
                timer = 0;
            }
        }
    }

    /// <summary>
    /// Runs every 0.01 seconds once callRotate schedules it. A Slerp with t = 1 × 0.02 turns 2% of
    /// the remaining angle per call in a 50 fps frame, and EnemyFire is re-enabled on each call.
    /// </summary>
    public void Rotate() {
        if (!die) {
            ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        }
        dir = (target.position - transform.position).normalized;
        direction = Vector3.Dot(dir, transform.forward);
        animation.Play("ShootStraight");
        animation["ShootStraight"].speed = 0.5f;
        ((EnemyFire)gameObject.GetComponent(typeof(EnemyFire))).enabled = true;

    }

    /// <summary>
    /// Explosion_Effect sends callRotate and then hitCount. When both reach this component, the
    /// loop starts here and the death steps cancel it on the next Update.
    /// </summary>
    public void callRotate() {
        hit = true;
        if (!die && !once) {
            InvokeRepeating("Rotate", 0.01f, 0.01f);
        }
    }

    public void Dest() {
        Destroy(gameObject);
    }

    public void hitCount() {
        Debug.Log("RECEIVE");
        if (!done7) {
            die = true;
            once = true;
        }
    }

    /// <summary>
    /// Picks the kill counter that matches the loaded scene name, increments it and stores it under
    /// the PlayerPrefs key killed. In counterStrike3 with SniperMan3.killing3 at 2, both become 3.
    /// Any other scene name changes nothing.
    /// </summary>
    public void getData() {
        string scene = Application.loadedLevelName;
        Debug.Log("name" + scene);
        if (scene == "counterStrike1") {
            Sniper.killing1++;
            Debug.Log("killings" + Sniper.killing1);
            PlayerPrefs.SetInt("killed", Sniper.killing1);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike2") {
            SniperMan2.killing2++;
            Debug.Log("killings" + SniperMan2.killing2);
            PlayerPrefs.SetInt("killed", SniperMan2.killing2);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike3") {
            SniperMan3.killing3++;
            Debug.Log("killings" + SniperMan3.killing3);
            PlayerPrefs.SetInt("killed", SniperMan3.killing3);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike4") {
            SniperMan4.killing4++;
            Debug.Log("killings" + SniperMan4.killing4);
            PlayerPrefs.SetInt("killed", SniperMan4.killing4);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike5") {
            SniperMan5.killing5++;
            Debug.Log("killings" + SniperMan5.killing5);
            PlayerPrefs.SetInt("killed", SniperMan5.killing5);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike6") {
            SniperMan6.killing6++;
            Debug.Log("killings" + SniperMan6.killing6);
            PlayerPrefs.SetInt("killed", SniperMan6.killing6);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike7") {
            SniperMan7.killing7++;
            Debug.Log("killings" + SniperMan7.killing7);
            PlayerPrefs.SetInt("killed", SniperMan7.killing7);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike8") {
            SniperMan8.killing8++;
            Debug.Log("killings" + SniperMan8.killing8);
            PlayerPrefs.SetInt("killed", SniperMan8.killing8);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike9") {
            SniperMan9.killing9++;
            Debug.Log("killings" + SniperMan9.killing9);
            PlayerPrefs.SetInt("killed", SniperMan9.killing9);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        } else if (scene == "counterStrike10") {
            SniperMan10.killing10++;
            Debug.Log("killings" + SniperMan10.killing10);
            PlayerPrefs.SetInt("killed", SniperMan10.killing10);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
    }
}
