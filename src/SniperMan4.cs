/*
 * Runs a sniper weapon level and decides when the level is won. Each frame, Update reads keyboard
 * and touch fire input, counts the timer down, and finishes the level once the static kill counter
 * killing4 reaches two. fireSniper spaces shots by fireRate and ammo, then starts fireOneBullet,
 * which spends a round, casts a ray along the main camera's forward axis, places impact marks, and
 * sends messages to enemies found by the names "Enemy1", "Enemy2" and so on. The public static
 * fields are reset in Start. A PlayerPrefs "ON" value of 0 turns sound on.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SniperMan4 : MonoBehaviour
{
    public FireMode Mode = FireMode.auto;
    public AudioClip soundFire;
    public AudioClip soundReload;
    public AudioClip soundEmpty;
    public AudioClip soundDraw;
    public GameObject weaponAnim;
    public GameObject Concrete;
    public GameObject Wood;
    public GameObject Metal;
    public GameObject Dirt;
    public GameObject Blood;
    public GameObject untagged;
    public LayerMask layerMask;
    public Renderer muzzleFlash;
    public Light muzzleLight;
    public int damage = 50;
    public int bulletsPerMag = 50;
    public int reloadTime = 2;
    public float drawTime = 1f;
    public float fireRate = 0.1f;
    public float range = 1000f;
    public float force = 500f;
    public float inaccuracyIncreaseOverTime = 0.01f;
    public float inaccuracyDecreaseOverTime = 0.5f;
    public float baseInaccuracyAIM = 0.005f;
    public float baseInaccuracyHIP = 1.5f;
    public float maxInaccuracyHIP = 5f;
    public float maxInaccuracyAIM = 1f;
    public float aimSpeed = 0.25f;
    public float scopeTime;
    public float zoomSpeed = 0.5f;
    public int FOV = 40;
    public string[] Etag = new string[7]
    {
        "Enemy1",
        "Enemy2",
        "Enemy3",
        "Enemy4",
        "Enemy5",
        "Enemy6",
        "Enemy7"
    };
    /// <summary>
    /// Radius around a hit enemy. Every listed enemy inside it, including the hit one at distance
    /// 0, is sent "callRotate".
    /// </summary>
    public float frndrange = 100f;
    private int bulletsLeft;
    private float baseInaccuracy;
    private float maximumInaccuracy;
    /// <summary>
    /// Spread value that Update clamps, first to maximumInaccuracy and then to baseInaccuracy, so
    /// the base wins if the two bounds cross.
    /// </summary>
    private float triggerTime = 0.05f;
    public Vector3 hipPosition;
    public Vector3 aimPosition;
    private bool aiming;
    private Vector3 curVect;
    private bool inScope;
    private int m_LastFrameShot = -1;
    /// <summary>
    /// Earliest Time.time at which fireSniper lets the next shot go.
    /// </summary>
    private float nextFireTime;
    private bool reloading;
    private bool draw;
    private GameObject weaponCamera;
    private GameObject mainCamera;
    private GameObject player;
    [HideInInspector]
    public bool selected;
    private bool isFiring;
    private bool playing;
    private float adjustMaxCroshairSize = 6f;
    public GUITexture fire;
    public GameObject sniperScript;
    public GameObject spark;
    /// <summary>
    /// Entry i is paired with the scene object named "Enemy"+(i+1) and with the tag "Enemy"+(i+1),
    /// so the array order must follow those names.
    /// </summary>
    public GameObject[] enemy;
    private float frndDistance;
    public GameObject Win;
    [NonSerialized]
    public static object bulletUsed;
    private object kitUsed;
    [NonSerialized]
    public static int killing4;
    public float timer;
    public bool timeCounter;
    [NonSerialized]
    public static bool time_End;
    public GUIText countDownTime;
    /// <summary>
    /// Radius around the ray's impact point. Enemies inside it are alerted even when the shot
    /// misses them.
    /// </summary>
    public float bullet_distance = 5f;
    private float hitPoint;
    public bool instruction;
    [NonSerialized]
    public static bool zeroBullet;

    public virtual void Start()
    {
      // Statics outlive scene loads, so kills, bullets used, timeout and the empty flag from a
      // previous run are reset here.
      SniperMan4.time_End = false;
      SniperMan4.bulletUsed = 0;
      this.timeCounter = true;
      SniperMan4.zeroBullet = false;
      SniperMan4.killing4 = 0;
      // DontRequireReceiver stops an error when nothing handles "stand_Rot", but Find returns null
      // if no object has this name.
      GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
      this.instruction = true;
      // "ON" set to 0 plays the audio and 1 stops it. Any other value leaves the audio as it is.
      if (PlayerPrefs.GetInt("ON") == 0)
        this.audio.Play();
      else if (PlayerPrefs.GetInt("ON") == 1)
        this.audio.Stop();
      PlayerPrefs.SetInt("bulletUsed", 0);
      PlayerPrefs.SetInt("killed", 0);
      this.weaponCamera = GameObject.FindWithTag("WeaponCamera");
      this.mainCamera = GameObject.FindWithTag("MainCamera");
      this.player = GameObject.FindWithTag("Player");
      // Every level starts with a full magazine.
      this.bulletsLeft = this.bulletsPerMag;
      this.aiming = false;
    }

    public virtual void Update()
    {
      // Keeps the count from going below zero and raises the shared empty flag. Nothing in this
      // class clears the flag again.
      if (this.bulletsLeft <= 0)
      {
        this.bulletsLeft = 0;
        SniperMan4.zeroBullet = true;
      }
      // Escape only returns to the menu in the Windows standalone player.
      if (Application.platform == RuntimePlatform.WindowsPlayer && Input.GetKey(KeyCode.Escape))
        Application.LoadLevel("MainMenu");
      this.kitUsed = PlayerPrefs.GetInt("kitUsed");
      // The block runs again on every frame while the count stays at two or more. Each pass
      // rewrites the prefs and starts another Winer. "unlocked" is only ever raised, so a higher
      // saved level is kept.
      if (SniperMan4.killing4 >= 2)
      {
        PlayerPrefs.SetInt("bulletUsed", (int)SniperMan4.bulletUsed);
        PlayerPrefs.SetInt("kitUsed", (int)this.kitUsed);
        this.stopTimer();
        EnemyFire.is_game_over = true;
        Debug.Log("killing4" + SniperMan4.killing4);
        this.StartCoroutine_Auto(this.Winer());
        PlayerPrefs.SetInt("counterStrike", 4);
        if (PlayerPrefs.GetInt("unlocked") < 4)
          PlayerPrefs.SetInt("unlocked", 4);
      }
      if (this.timeCounter)
      {
        this.timer -= Time.deltaTime;
        // Shows whole seconds rounded to the nearest value, for example 12.6 shows as "13".
        this.countDownTime.text = string.Empty + Mathf.RoundToInt(this.timer);
      }
      // The timer is not clamped, so it stays slightly below zero. The label stops updating once
      // timeCounter is false.
      if (this.timer <= 0f)
      {
        SniperMan4.time_End = true;
        this.timeCounter = false;
      }
      if (Input.GetButtonDown("Fire"))
        this.fireSniper();
      if (Input.touchCount > 0)
      {
        foreach (Touch touch in Input.touches)
        {
          if (touch.phase == TouchPhase.Began && this.fire.HitTest(touch.position))
            this.fireSniper();
        }
      }
      // In auto mode a held button calls fireSniper again in the same frame as GetButtonDown. The
      // nextFireTime check inside fireSniper stops that second call from firing.
      if (Input.GetButton("Fire") && this.Mode == FireMode.auto)
      {
        this.fireSniper();
        if (this.bulletsLeft > 0)
          this.isFiring = true;
      }
      // Returns to the hip pose: it stores the offset to travel and shows every child renderer
      // except the muzzle flash.
      if (this.aiming)
      {
        this.aiming = false;
        this.inScope = false;
        this.curVect = this.hipPosition - this.transform.localPosition;
        foreach (Renderer render in this.GetComponentsInChildren(typeof (Renderer)))
        {
          if (render.name != "muzzle_flash")
            render.renderer.enabled = true;
        }
      }
      // Moves toward hipPosition at curVect/aimSpeed per second, so the whole offset takes
      // aimSpeed seconds. For example, an offset of 0.5 with aimSpeed 0.25 gives 2 units per
      // second, about 0.033 per frame at 60 fps. The position snaps into place once the remaining
      // distance is smaller than one step.
      if ((double) Mathf.Abs(Vector3.Distance(this.transform.localPosition, this.hipPosition)) < (double) this.curVect.magnitude / (double) this.aimSpeed * (double) Time.deltaTime)
        this.transform.localPosition = this.hipPosition;
      else
        this.transform.localPosition = this.transform.localPosition + this.curVect / this.aimSpeed * Time.deltaTime;
      // Spread grows while isFiring is set. The check below clears isFiring again while the next
      // shot is still cooling down.
      if (this.isFiring)
        this.triggerTime += this.inaccuracyIncreaseOverTime;
      if (this.triggerTime >= this.maximumInaccuracy)
        this.triggerTime = this.maximumInaccuracy;
      if (this.triggerTime <= this.baseInaccuracy)
        this.triggerTime = this.baseInaccuracy;
      if (this.nextFireTime > Time.time)
        this.isFiring = false;
    }

    /// <summary>
    /// Waits one second, then shows the Win object.
    /// </summary>
    public virtual IEnumerator Winer()
    {
      yield return new WaitForSeconds(1f);
      this.Win.active = true;
    }

    public virtual void fireSniper()
    {
      // With ammo left but a reload in progress the call does nothing. At zero ammo it starts
      // OutOfAmmo instead.
      if (this.reloading || this.bulletsLeft <= 0)
      {
        if (this.bulletsLeft != 0)
          return;
        this.StartCoroutine_Auto(this.OutOfAmmo());
      }
      else
      {
        // After an idle gap longer than fireRate, nextFireTime is pulled to just before now, so
        // the loop fires exactly once. For example, with fireRate 0.1 and nextFireTime 5.1: at 5.3
        // one shot fires and nextFireTime becomes 5.4; at 5.05 no shot fires; at 5.15 one shot
        // fires and nextFireTime becomes 5.25.
        if (Time.time - this.fireRate > this.nextFireTime)
          this.nextFireTime = Time.time - Time.deltaTime;
        while (this.nextFireTime < Time.time)
        {
          this.StartCoroutine_Auto(this.fireOneBullet());
          this.nextFireTime = Time.time + this.fireRate;
          if (PlayerPrefs.GetInt("ON") == 0)
            this.audio.PlayOneShot(this.soundFire);
        }
      }
    }

    public virtual IEnumerator fireOneBullet()
    {
      // The round and bulletUsed are counted before the wait. With a 50 round magazine and 47
      // left, bulletUsed becomes 3.
      this.bulletsLeft--;
      SniperMan4.bulletUsed = this.bulletsPerMag - this.bulletsLeft;
      this.weaponAnim.animation.Play("SniperFireAnim");
      this.spark.active = true;
      yield return new WaitForSeconds(0.01f);
      if (this.spark.active)
        this.spark.active = false;
      Vector3 direction = this.mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f) * this.triggerTime / 3f, UnityEngine.Random.Range(-0.05f, 0.05f) * this.triggerTime / 3f, 1f));
      RaycastHit hit = new RaycastHit();
      Vector3 origin = this.transform.parent.position;
      Vector3 contactPoint = new Vector3();
      Quaternion contactRotation = new Quaternion();
      // Casts from the main camera's centre along its forward axis, up to range, with no layer
      // mask.
      if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, this.range))
      {
        contactPoint = hit.point;
        contactRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
        // Near-miss alert: each enemy within bullet_distance of the impact point gets
        // "callRotate".
        for (int index = 0; index < this.enemy.Length; ++index)
        {
          this.hitPoint = Vector3.Distance(hit.point, this.enemy[index].transform.position);
          Debug.Log("hitPoint" + this.hitPoint);
          if (this.hitPoint < this.bullet_distance)
          {
            GameObject.Find("Enemy" + (index + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
            if (this.instruction && PlayerPrefs.GetInt("ON") == 0)
              this.instruction = false;
          }
        }
        // The mark is parented to the hit object so that it moves with it.
        if (hit.transform.tag == "Untagged")
        {
          GameObject mark = UnityEngine.Object.Instantiate(this.untagged, contactPoint, contactRotation) as GameObject;
          mark.transform.parent = hit.transform;
        }
        // Any object tagged "Barrel" turns on the Explosion_Effect of the object named
        // "OilBarrels", whichever barrel was hit.
        if (hit.transform.tag == "Barrel")
          ((Explosion_Effect) GameObject.Find("OilBarrels").GetComponent(typeof (Explosion_Effect))).enabled = true;
      }
      // Runs even when the ray missed. In that case hit.transform is null and the check skips
      // every entry.
      GameObject hitEnemy = null;
      for (int index = 0; index < this.enemy.Length; ++index)
      {
        if (hit.transform != null && hit.transform.tag == "Enemy" + (index + 1))
        {
          hitEnemy = this.enemy[index];
          Debug.Log("hitedObject" + hitEnemy);
          GameObject.Find("Enemy" + (index + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
          UnityEngine.Object.Instantiate(this.Blood, contactPoint, contactRotation);
        }
      }
      // Alerts the hit enemy's neighbours within frndrange.
      if (hitEnemy != null)
      {
        for (int index = 0; index < this.enemy.Length; ++index)
        {
          this.frndDistance = Vector3.Distance(hitEnemy.transform.position, this.enemy[index].transform.position);
          Debug.Log("frndDistance" + this.frndDistance);
          if (this.frndDistance < this.frndrange)
          {
            GameObject.Find("Enemy" + (index + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
            Debug.Log("found");
          }
        }
      }
    }

    /// <summary>
    /// The playing flag lets only one empty click run at a time. Holding fire at zero ammo starts a
    /// new coroutine each frame, and the others exit early, which gives about one click every 0.4
    /// seconds.
    /// </summary>
    public virtual IEnumerator OutOfAmmo()
    {
      if (this.reloading || this.playing)
        yield break;
      else
      {
        this.playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0)
          this.audio.PlayOneShot(this.soundEmpty);
        yield return new WaitForSeconds(0.2f);
        this.playing = false;
      }
    }

    /// <summary>
    /// Refills the magazine at once. The reloading flag is set and cleared inside this one call.
    /// </summary>
    public virtual void Reload()
    {
      if (this.reloading)
        return;
      this.reloading = true;
      this.bulletsLeft = this.bulletsPerMag;
      this.reloading = false;
    }

    /// <summary>
    /// Stores the remaining time truncated, for example 12.9 is stored as 12 in "duration".
    /// </summary>
    public virtual void stopTimer()
    {
      this.timeCounter = false;
      PlayerPrefs.SetInt("duration", (int) this.timer);
    }

    public virtual void Main()
    {
    }
}
