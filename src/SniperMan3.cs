using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Sniper weapon for the timed level, which ends when Enemy2 reports hit_before_bus.
/// </summary>
[Serializable]
public class SniperMan3 : MonoBehaviour
{
    // Weapon variables
    public FireMode Mode = FireMode.auto; // The mode the weapon is in
    public AudioClip soundFire; // The sound of the bullet fire
    public AudioClip soundEmpty; // The sound of the weapon clicking as there are no bullets

    public GameObject weaponAnim;

    // Hit particle system objects
    public GameObject Wood;
    public GameObject Metal;

   
    public GameObject Dirt;
    public GameObject Blood;
    public GameObject untagged;

    public LayerMask layerMask; // Layers the bullet can interact with

    // Bullet stuff
    public float fireRate = 0.1f; // The delay between bullet shots
    public float range = 1000; // The raycasting range
    public int bulletsPerMag = 50; // The amount of bullets in the magazine
    private int bulletsLeft; // The amount of bullets left in the magazine
    public float force = 500;

    public float bullet_distance = 5;
    private float hitPoint;
    // Inaccuracy
    private float baseInaccuracy; // The inaccuracy of the gun, which increases as the character fires the weapon (randomly generated with the range of -inaccuracy to inaccuracy)
    public float inaccuracyIncreaseOverTime = 0.01f; // How much to increase the inaccuracy by over time
    public float inaccuracyDecreaseOverTime = 0.5f; // How much to decrease the inaccuracy by over time
    private float maximumInaccuracy; // The max amount of inaccuracy the gun can produce

    private float triggerTime = 0.05f; // The current inaccuracy

    // Aiming
    public float baseInaccuracyAIM = 0.005f; // The base inaccuracy when aiming
    public float baseInaccuracyHIP = 1.5f; // The base inaccuracy when not aiming
    public float maxInaccuracyHIP = 5; // The max inaccuracy when not aiming
    public float maxInaccuracyAIM = 1; // The max inaccuracy when aiming
    public Vector3 hipPosition; // The weapons position when not aiming
    public Vector3 aimPosition; // The weapons position when aiming
    private bool aiming; // Is the player aiming?
    private Vector3 curVect;
    public float aimSpeed = 0.25f; // How fast to aim in the weapon
    public float scopeTime; // How long to take to scope in
    private bool inScope; // If the player is in the scope
    public float zoomSpeed = 0.5f; // How fast to zoom with FOV

    // Other
    private float adjustMaxCroshairSize = 6;// The max crosshair gap size, which adjusts with the inaccuracy

    private int m_LastFrameShot = -1;
    private float nextFireTime; // Next time the fire the gun must wait
    private bool reloading;
    private bool draw;

    private GameObject weaponCamera;
    private GameObject mainCamera;
    private GameObject player;
    [HideInInspector]
    public bool selected;
    private bool isFiring; // Is the player firing the weapon?
    private bool playing;

    public GUITexture fire;
    public GameObject sniperScript;

    public GameObject spark;
    public GameObject []enemy;
    public string[] Etag = new string[] { "Enemy1", "Enemy2", "Enemy3","Enemy4","Enemy5","Enemy6","Enemy7" };

    public static System.Object bulletUsed ;
    System.Object kitUsed;
    public static int killing3;
    public float timer;
    public bool timeCounter = true;
    float frndDistance;
public float frndrange = 100;
public  GameObject Win;
public static bool zeroBullet;
    public bool instruction;  //set the 1st instruction


    public virtual void Start()
    {

 		// Statics outlive a scene load, so they are cleared before this level uses them.
 		zeroBullet = false;
        killing3 = 0;
 GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.RequireReceiver);
  instruction = true;
        // 0 turns the sound on and 1 turns it off. Other values leave the audio as it is.
        if (PlayerPrefs.GetInt("ON") == 0)
            audio.Play();
        else if (PlayerPrefs.GetInt("ON") == 1)
            audio.Stop();
        
         PlayerPrefs.SetInt("bulletUsed", 0);
         PlayerPrefs.SetInt("killed", 0);

        weaponCamera = GameObject.FindWithTag("WeaponCamera");
        mainCamera = GameObject.FindWithTag("MainCamera");
        player = GameObject.FindWithTag("Player");

        bulletsLeft = bulletsPerMag;
        aiming = false;
    }


    public virtual void Update()
    {if (bulletsLeft <= 0)
		{
			bulletsLeft = 0;
            zeroBullet = true;
		}
        // Counts level time until stopTimer clears timeCounter.
        if (timeCounter == true)
        timer += Time.deltaTime;

        //Exit when pressing ESC button on device
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
           
        }
        kitUsed = PlayerPrefs.GetInt("kitUsed");

        //mission complete when enemy hit before bus
       if (Enemy2.hit_before_bus)
        {

            // Both values hold boxed ints, so the casts unbox them. kitUsed is written back with
            // the value read from it this frame.
            PlayerPrefs.SetInt("bulletUsed", (int)bulletUsed);
            PlayerPrefs.SetInt("kitUsed", (int)kitUsed);
            stopTimer();
            EnemyFire.is_game_over = true;

            Debug.Log("EnemyFire" + EnemyFire.is_game_over);  
           
            StartCoroutine(Winer());
            PlayerPrefs.SetInt("counterStrike", 3);
            // unlocked only ever rises, so finishing this level never locks a higher one.
            if (PlayerPrefs.GetInt("unlocked") < 3)
                PlayerPrefs.SetInt("unlocked", 3);
        }


        if (Input.GetButtonDown("Fire"))
            fireSniper();

            if (Input.touchCount > 0)
            {

                foreach (Touch touch in Input.touches)
                    if (touch.phase == TouchPhase.Began && fire.HitTest(touch.position))
                         fireSniper();
            }


        // Held Fire repeats the call made on the same frame by the button press or a touch. Only
        // one bullet leaves per fireRate.
        if (Input.GetButton("Fire") && Mode == FireMode.auto)
        {
            fireSniper();
            if (bulletsLeft > 0)
                isFiring = true;
        }

        // Aiming
        if (aiming)
        {
            aiming = false;
            inScope = false;
            curVect = hipPosition - gameObject.transform.localPosition;
            foreach (Renderer render in GetComponentsInChildren(typeof(Renderer)))
                if (render.name != "muzzle_flash")
                     render.renderer.enabled = true;
        }




        // Snaps to hipPosition once one step would overshoot it. With a 0.5 offset, aimSpeed 0.25
        // and 60 fps, a step is about 0.033.
        if (Mathf.Abs(Vector3.Distance(gameObject.transform.localPosition, hipPosition)) < curVect.magnitude / aimSpeed * Time.deltaTime)
            gameObject.transform.localPosition = hipPosition;
        else
            gameObject.transform.localPosition += curVect / aimSpeed * Time.deltaTime;

        // Inaccuracy increases while firing
        if (isFiring)
            triggerTime += inaccuracyIncreaseOverTime;

        if (triggerTime >= maximumInaccuracy)
            triggerTime = maximumInaccuracy;

        // Applied last, so the base bound wins if the bounds cross.
        if (triggerTime <= baseInaccuracy)
            triggerTime = baseInaccuracy;

        if (nextFireTime <= Time.time)
            isFiring = false;


       

    }
   
   public virtual IEnumerator Winer(){
     
       yield return new WaitForSeconds(1);
        Win.active = true;
        
        }
    // Shoots ammo gameobject from the center of the screen
    public virtual void  fireSniper()
    {
        // If the selected weapon isn't, you are reloading or out of ammo then don't shoot
        if (reloading || bulletsLeft <= 0)
        {
            // bulletsLeft never goes below zero, so this covers the empty case.
            if (bulletsLeft == 0)
                StartCoroutine(OutOfAmmo());
            return;
        }
        // A shot older than fireRate pulls nextFireTime back one frame, so exactly one bullet
        // fires instead of a catch-up burst. With fireRate 0.1, the next bullet is due 0.1 s after
        // this one.
        if (Time.time - fireRate > nextFireTime)
            nextFireTime = Time.time - Time.deltaTime;

        // Keep firing until we used up the fire time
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

        // With 50 per magazine and 45 left, this stores a boxed 5.
        bulletUsed =  bulletsPerMag - bulletsLeft;

        weaponAnim.animation.Play("SniperFireAnim");
        spark.active = true;
        // The ray is cast after this wait, using the camera pose of a later frame.
        yield return new WaitForSeconds(0.01f);
            if (spark.active)
                spark.active = false;
        // Inaccuracy

        Vector3 direction = mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3,
                                                                                UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));

        RaycastHit hit = new RaycastHit();
       Vector3 startPos = transform.parent.position;
        Vector3 Position = Vector3.zero;
        Quaternion Rotation = Quaternion.identity;


        // If hit something
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
        {

            Position = hit.point;
            Rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);

           // Every enemy within bullet_distance of the impact turns. enemy[i] must match the
           // object named "Enemy" + (i+1), or Find returns null.
           for (int i = 0; i < enemy.Length; i++)
            {
                hitPoint = Vector3.Distance(hit.point, this.enemy[i].transform.position);
            
                Debug.Log("hitPoint" + hitPoint);
                if (hitPoint < bullet_distance)
                {
                  GameObject.Find("Enemy"+(i+1)).SendMessage("callRotate", SendMessageOptions.RequireReceiver);
                    if(instruction == true && PlayerPrefs.GetInt("ON") == 0)
                        instruction = false;
                  
                }
              
            }

               
                // Only untagged surfaces get a hole here. Other tags leave no mark.
                if (hit.transform.tag == "Untagged")
                {
                    GameObject Hole = Instantiate(untagged, Position, Rotation) as GameObject;
                    // The hole follows the hit object and is destroyed with it.
                    Hole.transform.parent = hit.transform;
                }

            }

        // A miss leaves hit.transform null.
        if (hit.transform == null)
            yield break;

        GameObject hitedObject = null ;
            for (int i = 0; i < enemy.Length; i++)
            {
               
                // The tag must follow the same "Enemy" + (i+1) numbering as the array.
                if(hit.transform.tag =="Enemy" + (i+1))

                {
                    hitedObject = this.enemy[i];
                    Debug.Log("hitedObject"+ hitedObject);
                   
                    GameObject.Find("Enemy"+(i+1)).SendMessage("hitCount", SendMessageOptions.RequireReceiver);
                    GameObject Hole = Instantiate(Blood, Position, Rotation) as GameObject;
                    
                 

                }
            }
        if (hitedObject == null)
            yield break;
 // Unlike the other level, this loop has no lower distance bound. The shot enemy, at distance 0,
 // is sent callRotate too, and no alert is raised. With frndrange 100, every enemy closer than 100
 // to the hit one turns.
 for (int i = 0; i < enemy.Length; i++)
            {
                frndDistance = Vector3.Distance(hitedObject.transform.position,enemy[i].transform.position );
                Debug.Log("frndDistance" + frndDistance);
                if (!(frndDistance >= frndrange))
                {
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.RequireReceiver);
                      Debug.Log("found");
                }
            }
        yield return new WaitForSeconds(1);
    
    }
    public virtual IEnumerator OutOfAmmo()
    {
        // Clicks cannot overlap: each plays 0.2 s after the request, and the next cannot start for
        // 0.4 s.
        if (reloading || playing)
            yield break;
        playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0)
            audio.PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    // The weapon reloading process
    public virtual void  Reload()
    {
        if (reloading)
            return;
        reloading = true;
        bulletsLeft = bulletsPerMag;
        reloading = false;
    }
    public virtual void  stopTimer(){
        timeCounter =false;
        // The cast drops the fraction, so 83.7 seconds is saved as 83.
        PlayerPrefs.SetInt("duration", (int)timer);
        }
    public virtual void Main() {}
}
