using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// What the level weapons Sniper, SniperMan6, SniperMan7, SniperMan10 and NSniperMan5 share, in the
/// way of SniperMan2-5: one magazine fired by the Fire button, a touch that begins on the fire
/// texture or auto hold, one bullet per fireRate; the ray from the main camera that hits "EnemyN"
/// sends it hitCount and turns the enemies near it; the level is won at killsToWin kills.
/// </summary>
[Serializable]
public abstract class SniperWeapon : MonoBehaviour
{
    public FireMode Mode = FireMode.auto;
    public AudioClip soundFire;
    public AudioClip soundEmpty;
    public GameObject weaponAnim;
    public GameObject Concrete;
    public GameObject Blood;
    public GameObject untagged;
    public GameObject spark;
    public GameObject[] enemy;
    public GameObject Win;
    public GUITexture fire;
    public GUIText countDownTime;
    public float fireRate = 0.1f;
    public float range = 1000f;
    public int bulletsPerMag = 50;
    public int damage = 50;
    public float bullet_distance = 5f;
    public float frndrange = 100f;
    // Seconds left on a timed level, seconds spent on one that counts up.
    public float timer;
    public bool timeCounter = true;

    // Shared by the levels that use these weapons; each level's Start clears the flags.
    [NonSerialized]
    public static int bulletUsed;
    [NonSerialized]
    public static bool zeroBullet;
    [NonSerialized]
    public static bool time_End;

    private readonly int level;
    private readonly int killsToWin;
    private readonly int timeStep;
    private int bulletsLeft;
    private float nextFireTime;
    private bool playing;

    /// <summary>
    /// level is what a win saves (0: nothing); timeStep -1 counts the timer down to time_End, 1
    /// counts it up, 0 keeps no time.
    /// </summary>
    protected SniperWeapon(int level, int killsToWin, int timeStep)
    {
        this.level = level;
        this.killsToWin = killsToWin;
        this.timeStep = timeStep;
    }

    protected abstract int kills { get; }

    /// <summary>
    /// An enemy that this weapon's bullet hit.
    /// </summary>
    protected virtual void EnemyHit(GameObject hitEnemy)
    {
    }

    public virtual void Start()
    {
        zeroBullet = false;
        time_End = false;
        bulletUsed = 0;
        timeCounter = true;
        GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
        if (PlayerPrefs.GetInt("ON") == 0)
            audio.Play();
        else if (PlayerPrefs.GetInt("ON") == 1)
            audio.Stop();
        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("killed", 0);
        bulletsLeft = bulletsPerMag;
    }

    public virtual void Update()
    {
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            zeroBullet = true;
        }
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
            Application.LoadLevel("MainMenu");
        // As in the other levels, this holds on every frame after the win.
        if (kills >= killsToWin)
        {
            PlayerPrefs.SetInt("bulletUsed", bulletUsed);
            stopTimer();
            EnemyFire.is_game_over = true;
            StartCoroutine(Winer());
            if (level > 0)
            {
                PlayerPrefs.SetInt("counterStrike", level);
                if (PlayerPrefs.GetInt("unlocked") < level)
                    PlayerPrefs.SetInt("unlocked", level);
            }
        }
        if (timeCounter && timeStep != 0)
        {
            timer += timeStep * Time.deltaTime;
            if (timeStep < 0)
                countDownTime.text = "" + Mathf.RoundToInt(timer);
        }
        if (timeStep < 0 && timer <= 0)
        {
            time_End = true;
            timeCounter = false;
        }
        if (Input.GetButtonDown("Fire"))
            fireSniper();
        foreach (Touch touch in Input.touches)
            if (touch.phase == TouchPhase.Began && fire.HitTest(touch.position))
                fireSniper();
        if (Input.GetButton("Fire") && Mode == FireMode.auto)
            fireSniper();
    }

    public virtual IEnumerator Winer()
    {
        yield return new WaitForSeconds(1);
        Win.active = true;
    }

    public virtual void fireSniper()
    {
        if (bulletsLeft <= 0)
        {
            StartCoroutine(OutOfAmmo());
            return;
        }
        // As in SniperMan2-5: at most one bullet per call, and none until fireRate has passed.
        if (Time.time - fireRate > nextFireTime)
            nextFireTime = Time.time - Time.deltaTime;
        while (nextFireTime < Time.time)
        {
            StartCoroutine(fireOneBullet());
            nextFireTime = Time.time + fireRate;
            if (PlayerPrefs.GetInt("ON") == 0)
                audio.PlayOneShot(soundFire);
        }
    }

    public virtual IEnumerator fireOneBullet()
    {
        bulletsLeft--;
        bulletUsed = bulletsPerMag - bulletsLeft;
        weaponAnim.animation.Play("SniperFireAnim");
        spark.active = true;
        yield return new WaitForSeconds(0.01f);
        spark.active = false;
        RaycastHit hit;
        if (!Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
            yield break;
        Quaternion contactRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
        for (int i = 0; i < enemy.Length; i++)
            if (Vector3.Distance(hit.point, enemy[i].transform.position) < bullet_distance)
                GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
        // What takes damage (the zombies of level 10) hears of the hit.
        hit.transform.gameObject.SendMessage("ApplyDamage", (float)damage, SendMessageOptions.DontRequireReceiver);
        if (hit.transform.tag == "Untagged")
            Mark(untagged, hit, contactRotation);
        if (hit.transform.tag == "Wall")
            Mark(Concrete, hit, contactRotation);
        GameObject hitEnemy = null;
        for (int i = 0; i < enemy.Length; i++)
            if (hit.transform.tag == "Enemy" + (i + 1))
            {
                hitEnemy = enemy[i];
                GameObject.Find("Enemy" + (i + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
                Instantiate(Blood, hit.point, contactRotation);
                EnemyHit(hitEnemy);
            }
        if (hitEnemy == null)
            yield break;
        for (int i = 0; i < enemy.Length; i++)
            if (Vector3.Distance(hitEnemy.transform.position, enemy[i].transform.position) < frndrange)
                GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
    }

    // The mark stays on what was hit and goes with it.
    private static void Mark(GameObject prefab, RaycastHit hit, Quaternion rotation)
    {
        GameObject mark = Instantiate(prefab, hit.point, rotation) as GameObject;
        mark.transform.parent = hit.transform;
    }

    /// <summary>
    /// An empty click, at most one per 0.4 seconds.
    /// </summary>
    public virtual IEnumerator OutOfAmmo()
    {
        if (playing)
            yield break;
        playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0)
            audio.PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    public virtual void stopTimer()
    {
        timeCounter = false;
        if (timeStep != 0)
            PlayerPrefs.SetInt("duration", (int)timer);
    }
}
