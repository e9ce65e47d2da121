/*
 * Handles an enemy with no patrol. callRotate starts a repeating turn toward the Player-tagged
 * object with the shooting clip, and after hitCount the next Update runs a one-time death. The
 * death steps count the kill through getData, stop the Rotate loop and hold the last frame of
 * AimDeath. They also set two statics: done3, which makes later hitCount calls do nothing, and
 * hit_on_car, which reports the death.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy_On_Car : MonoBehaviour
{
    public Transform target;

    public float moveSpeed;

    public float rotationSpeed;

    public Transform ME;

    public object getIntial;

    public float speed;

    private Vector3 dir;

    private float direction;

    public bool hit;

    public bool fire;

    public bool die;

    public bool once;

    public bool ready;

    /// <summary>
    /// Static, so it is shared by every Enemy_On_Car. GameOver.clearData resets Enemy3.done3, a
    /// different field, so in this code only Start clears this one.
    /// </summary>
    [NonSerialized]
    public static bool done3;

    public int dieCounter;

    private float timer;

    /// <summary>
    /// Cleared in Start and set by the death steps; being static, it reports a death from any
    /// instance.
    /// </summary>
    [NonSerialized]
    public static bool hit_on_car;

    public Enemy_On_Car() {
        moveSpeed = 2;
        rotationSpeed = 1;
        speed = 10;
    }


    public void Awake() { 
        ME = transform;
    }

    /// <summary>
    /// Resets both statics, since they outlive scene loads. It needs a Player-tagged object for
    /// target.
    /// </summary>
    public void Start() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;
        getIntial = ME.rotation;
        hit_on_car = false;
        ready = true;
        die = false;
        dieCounter = 0;
        done3 = false;
    }

    public void Update() {
        if (!hit) {
        }
        // Runs once per death. getData counts the kill before once is cleared, CancelInvoke stops
        // every scheduled Rotate, and ClampForever holds the final AimDeath frame.
        if (once && die) {
            getData();
            CancelInvoke("Rotate");
            animation.wrapMode = WrapMode.ClampForever;
            animation.Play("AimDeath");
            animation["AimDeath"].speed = 0.6f;
            once = false;
            done3 = true;
            Debug.Log("Enemy3DIE");
            hit_on_car = true;
            Debug.Log("hit_on_car" + hit_on_car);
        }
    }

    /// <summary>
    /// Called every 0.01 seconds after callRotate. It turns rotationSpeed × deltaTime of the
    /// remaining angle, e.g. 1 × 0.02 = 2% per call in a 50 fps frame, but not once die is set.
    /// </summary>
    public void Rotate() {
        if (!die) {
            ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        }
        dir = (target.position - transform.position).normalized;
        direction = Vector3.Dot(dir, transform.forward);
        animation.Play("ShootStraight");
        animation["ShootStraight"].speed = 0.5f;
    }

    /// <summary>
    /// Schedules the Rotate loop only while neither die nor once is set. Each further call
    /// schedules another loop, and the death steps cancel them all together.
    /// </summary>
    public void callRotate() {
        hit = true;
        if (!die && !once) {
            InvokeRepeating("Rotate", 0.01f, 0.01f);
        }
    }

    /// <summary>
    /// When Explosion_Effect reaches this component, it sends callRotate before hitCount. The loop
    /// therefore starts first, then die and once are set, and the next Update cancels the loop.
    /// </summary>
    public void hitCount() {
        Debug.Log("RECEIVE");
        if (!done3) {
            die = true;
            once = true;
        }
    }

    /// <summary>
    /// Uses the same scene-to-counter mapping as Enemy7.getData. In counterStrike10 a count of 9
    /// becomes 10 and is written under killed. Unlisted scene names leave everything unchanged.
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
