/*
 * Runs a sniper weapon level that is won when the static Enemy_On_Car.hit_on_car becomes true.
 * Update also counts the timer up, handles keyboard and touch fire, and returns the weapon to its
 * hip position. fireSniper spaces shots by fireRate. fireOneBullet spends a round, casts a ray
 * along the main camera's forward axis, places mark prefabs on untagged and "Wall" surfaces, and
 * alerts enemies by name through SendMessage. The statics zeroBullet and killing5 are reset in
 * Start. bulletUsed is set only by fireOneBullet.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SniperMan5 : MonoBehaviour
{
    public FireMode Mode = FireMode.auto;
    public AudioClip soundFire;
    public AudioClip soundEmpty;
    public GameObject weaponAnim;
    public GameObject Concrete;
    public GameObject Wood;
    public GameObject Metal;
    public GameObject Dirt;
    public GameObject Blood;
    public GameObject untagged;
    public LayerMask layerMask;
    public int bulletsPerMag = 50;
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
    /// Radius around a hit enemy. Every listed enemy inside it, including the hit one, gets
    /// "callRotate".
    /// </summary>
    public float frndrange = 100f;
    private int bulletsLeft;
    private float baseInaccuracy;
    private float maximumInaccuracy;
    /// <summary>
    /// Spread value that Update clamps between baseInaccuracy and maximumInaccuracy, with the lower
    /// bound checked last.
    /// </summary>
    private float triggerTime = 0.05f;
    public Vector3 hipPosition;
    public Vector3 aimPosition;
    private bool aiming;
    private Vector3 curVect;
    private bool inScope;
    private int m_LastFrameShot = -1;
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
    /// Entry i must match the object named "Enemy"+(i+1) and the tag Etag[i]. Because of that, the
    /// array can hold no more entries than Etag.
    /// </summary>
    public GameObject[] enemy;
    private float frndDistance;
    public GameObject Win;
    [NonSerialized]
    public static object bulletUsed;
    private object kitUsed;
    [NonSerialized]
    public static int killing5;
    public float timer;
    /// <summary>
    /// Starts true, so the timer runs from the first frame.
    /// </summary>
    public bool timeCounter = true;
    /// <summary>
    /// Radius around the impact point within which enemies are alerted, even when the shot misses
    /// them.
    /// </summary>
    public float bullet_distance = 5f;
    private float hitPoint;
    public bool instruction;
    [NonSerialized]
    public static bool zeroBullet;

    public virtual void Start()
    {
      SniperMan5.zeroBullet = false;
      SniperMan5.killing5 = 0;
      // Find returns null if no object has this name. DontRequireReceiver only covers a missing
      // handler.
      GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
      this.instruction = true;
      // "ON" set to 0 plays the audio and 1 stops it. Other values leave it untouched.
      if (PlayerPrefs.GetInt("ON") == 0)
        this.audio.Play();
      else if (PlayerPrefs.GetInt("ON") == 1)
        this.audio.Stop();
      PlayerPrefs.SetInt("bulletUsed", 0);
      PlayerPrefs.SetInt("killed", 0);
      this.weaponCamera = GameObject.FindWithTag("WeaponCamera");
      this.mainCamera = GameObject.FindWithTag("MainCamera");
      this.player = GameObject.FindWithTag("Player");
      this.bulletsLeft = this.bulletsPerMag;
      this.aiming = false;
    }

    public virtual void Update()
    {
      // Clamps the count at zero and sets the shared empty flag, which this class never clears.
      if (this.bulletsLeft <= 0)
      {
        this.bulletsLeft = 0;
        SniperMan5.zeroBullet = true;
      }
      // Counts up from the inspector value, so stopTimer later records elapsed time.
      if (this.timeCounter)
        this.timer += Time.deltaTime;
      if (Application.platform == RuntimePlatform.WindowsPlayer && Input.GetKey(KeyCode.Escape))
        Application.LoadLevel("MainMenu");
      this.kitUsed = PlayerPrefs.GetInt("kitUsed");
      // Repeats on every frame while the flag stays true. Each pass rewrites the prefs and starts
      // another Winer. "unlocked" is only raised to 5, never lowered.
      if (Enemy_On_Car.hit_on_car)
      {
        PlayerPrefs.SetInt("bulletUsed", (int)SniperMan5.bulletUsed);
        PlayerPrefs.SetInt("kitUsed", (int)this.kitUsed);
        this.stopTimer();
        EnemyFire.is_game_over = true;
        Debug.Log("EnemyFire" + EnemyFire.is_game_over);
        this.StartCoroutine_Auto(this.Winer());
        PlayerPrefs.SetInt("counterStrike", 5);
        if (PlayerPrefs.GetInt("unlocked") < 5)
          PlayerPrefs.SetInt("unlocked", 5);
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
      // A held button also calls fireSniper in the press frame. The fireRate check in fireSniper
      // lets only one of the calls fire.
      if (Input.GetButton("Fire") && this.Mode == FireMode.auto)
      {
        this.fireSniper();
        if (this.bulletsLeft > 0)
          this.isFiring = true;
      }
      // Returns to the hip pose by storing the offset to move and showing every child renderer
      // except "muzzle_flash".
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
      // Steps curVect/aimSpeed per second toward hipPosition, covering the offset in aimSpeed
      // seconds. The position snaps into place when less than one frame's step remains.
      if ((double) Mathf.Abs(Vector3.Distance(this.transform.localPosition, this.hipPosition)) < (double) this.curVect.magnitude / (double) this.aimSpeed * (double) Time.deltaTime)
        this.transform.localPosition = this.hipPosition;
      else
        this.transform.localPosition = this.transform.localPosition + this.curVect / this.aimSpeed * Time.deltaTime;
      // isFiring raises the spread. The check at the end clears it while the next shot is still
      // cooling down.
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
    /// Shows the Win object after one second.
    /// </summary>
    public virtual IEnumerator Winer()
    {
      yield return new WaitForSeconds(1f);
      this.Win.active = true;
    }

    public virtual void fireSniper()
    {
      // During a reload with rounds left nothing happens. At zero rounds the empty click plays
      // instead.
      if (this.reloading || this.bulletsLeft <= 0)
      {
        if (this.bulletsLeft != 0)
          return;
        this.StartCoroutine_Auto(this.OutOfAmmo());
      }
      else
      {
        // An idle gap longer than fireRate resets nextFireTime to just before now, so the loop
        // fires once. For example, with fireRate 0.1 and nextFireTime 5.1, a call at 5.3 fires one
        // shot and sets nextFireTime to 5.4.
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
      // bulletUsed is the magazine size minus the rounds left. For example, 50 and 48 give 2.
      this.bulletsLeft--;
      SniperMan5.bulletUsed = this.bulletsPerMag - this.bulletsLeft;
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
      // Casts from the main camera's centre along its forward axis, up to range, ignoring
      // layerMask.
      if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, this.range))
      {
        contactPoint = hit.point;
        contactRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
        // Sends "callRotate" to each enemy within bullet_distance of the impact, whether or not
        // that enemy was hit.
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
        // Marks are parented to the surface they hit so that they follow it.
        if (hit.transform.tag == "Untagged")
        {
          GameObject mark = UnityEngine.Object.Instantiate(this.untagged, contactPoint, contactRotation) as GameObject;
          mark.transform.parent = hit.transform;
        }
        if (hit.transform.tag == "Wall")
        {
          GameObject wallMark = UnityEngine.Object.Instantiate(this.Concrete, contactPoint, contactRotation) as GameObject;
          wallMark.transform.parent = hit.transform;
        }
      }
      GameObject hitEnemy = null;
      // Matches the hit tag against Etag by index. A miss leaves hit.transform null, so no entry
      // matches.
      for (int index = 0; index < this.enemy.Length; ++index)
      {
        if (hit.transform != null && hit.transform.tag == this.Etag[index])
        {
          hitEnemy = this.enemy[index];
          Debug.Log("hitedObject" + hitEnemy);
          GameObject.Find("Enemy" + (index + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
          UnityEngine.Object.Instantiate(this.Blood, contactPoint, contactRotation);
        }
      }
      // Alerts every enemy within frndrange of the hit one, including the hit enemy itself.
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
    /// playing stops clicks from overlapping. One click cycle lasts 0.4 seconds, and the coroutines
    /// started meanwhile return at once.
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
    /// Refills the magazine instantly. The reloading flag is on only within this call.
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
    /// Stops counting and saves the elapsed seconds truncated, for example 37.8 is saved as 37.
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
