using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Sniper weapon for the level won by a kill while no enemy is alerted. It fires from one magazine,
/// using the Fire button or touches that begin on the fire texture.
/// </summary>
[Serializable]
public class SniperMan2 : MonoBehaviour
{
    // Weapon variables
    public FireMode Mode = FireMode.auto; // The mode the weapon is in
    public AudioClip soundFire; // The sound of the bullet fire
    public AudioClip soundEmpty; // The sound of the weapon clicking as there are no bullets

    public GameObject weaponAnim;

    // Hit particle system objects
    public GameObject Concrete;
    public GameObject Blood;
    public GameObject untagged;
    public GameObject[] enemy;

    public LayerMask layerMask; // Layers the bullet can interact with

    // Bullet stuff
    public float fireRate = 0.1f; // The delay between bullet shots
    public float range = 1000; // The raycasting range
    public int bulletsPerMag = 50; // The amount of bullets in the magazine
    private int bulletsLeft; // The amount of bullets left in the magazine

    public float bullet_distance = 5;
    private float hitPoint;

    // Inaccuracy
    private float baseInaccuracy; // The inaccuracy of the gun, which increases as the character fires the weapon (randomly generated with the range of -inaccuracy to inaccuracy)
    public float inaccuracyIncreaseOverTime = 0.01f; // How much to increase the inaccuracy by over time
    public float inaccuracyDecreaseOverTime = 0.5f; // How much to decrease the inaccuracy by over time
    private  float maximumInaccuracy; // The max amount of inaccuracy the gun can produce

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
    public int FOV = 40; // The field of view when zoomed in

    // Other
    private float adjustMaxCroshairSize = 6;// The max crosshair gap size, which adjusts with the inaccuracy

    private float nextFireTime; // Next time the fire the gun must wait
    private bool reloading;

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
    public string[] Etag = new string[] { "Enemy1", "Enemy2" };

    public static System.Object bulletUsed ;
    System.Object kitUsed;
public static int killing2;

public GameObject Win;
float frndDistance;
public float frndrange = 100;
public static bool zeroBullet;
public static bool alert;
public bool instruction;  //set the 1st instruction
    public virtual void Start()
    {

// Statics outlive a scene load, so they are cleared here before this level uses them.
alert = false;
         zeroBullet = false;
        killing2 = 0;
         GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.RequireReceiver);

            instruction = true;

        // 0 turns the sound on and 1 turns it off. Any other value leaves the audio source as it
        // is.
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
    {
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            zeroBullet = true;
         
         
        }
        

        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");

        }
        kitUsed = PlayerPrefs.GetInt("kitUsed");


        // This is the win condition, and it is checked again every frame while it holds.
        if (killing2 >= 1 && alert ==false)
        {

         EnemyFire.is_game_over = true;
             Debug.Log("EnemyFire" + EnemyFire.is_game_over);  
            StartCoroutine(Winer());
            // unlocked only ever rises, so finishing this level never locks a higher one.
            PlayerPrefs.SetInt("counterStrike", 2);
            if (PlayerPrefs.GetInt("unlocked") < 2)
                PlayerPrefs.SetInt("unlocked", 2);
        }


        if (Input.GetButtonDown("Fire"))
            fireSniper();

        if (Input.touchCount > 0)
        {

            foreach (Touch touch in Input.touches)
                if (touch.phase == TouchPhase.Began && fire.HitTest(touch.position))
                    fireSniper();
        }


        // Holding Fire in auto mode calls fireSniper on the same frame as the button press or a
        // touch. The nextFireTime check still lets only one bullet out per fireRate.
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

        // Slides the weapon toward hipPosition at curVect/aimSpeed per second. It snaps once the
        // remaining distance is shorter than one step, so it never overshoots. With a 0.5 offset,
        // aimSpeed 0.25 and 60 fps, a step is about 0.033.
        if (Mathf.Abs(Vector3.Distance(gameObject.transform.localPosition, hipPosition)) < curVect.magnitude / aimSpeed * Time.deltaTime)
            gameObject.transform.localPosition = hipPosition;
        else
            gameObject.transform.localPosition += curVect / aimSpeed * Time.deltaTime;

        // Inaccuracy increases while firing
        if (isFiring)
            triggerTime += inaccuracyIncreaseOverTime;

        if (triggerTime >= maximumInaccuracy)
            triggerTime = maximumInaccuracy;

        // The base bound is applied last, so it wins if the two bounds ever cross.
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
            // Bullets fire only while bulletsLeft is positive, so it never drops below zero and
            // this test covers the empty case.
            if (bulletsLeft == 0)
                StartCoroutine(OutOfAmmo());
            return;
        }
        // If the last shot is older than fireRate, nextFireTime is pulled back to one frame ago,
        // so the loop fires exactly one bullet instead of catching up on idle time. With fireRate
        // 0.1, nextFireTime 2.0 and Time.time 5.0, it becomes 5.0 minus the frame time, one bullet
        // fires, and nextFireTime ends at 5.1.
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
        // Holds, as a boxed int, the shots fired from this magazine. With 50 per magazine and 47
        // left, it is 3.
        bulletUsed = bulletsPerMag-bulletsLeft;

        weaponAnim.animation.Play("SniperFireAnim");
        spark.active = true;
        // The ray is cast after this wait, so it uses the camera pose of a later frame than the
        // trigger press.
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
            // Any enemy within bullet_distance of the impact point turns, whether it was hit or
            // not. Index i must match the object named "Enemy" + (i+1), because Find returns null
            // for a missing name.
            for (int i = 0; i < enemy.Length; i++)
            {
              hitPoint = Vector3.Distance(hit.point, this.enemy[i].transform.position);
     
       if (hitPoint < bullet_distance)
      {
         GameObject.Find("Enemy"+(i+1)).SendMessage("callRotate", SendMessageOptions.RequireReceiver);
                        if(instruction == true && PlayerPrefs.GetInt("ON") == 0)
                        instruction = false;
      
      }
      

    }

                // Create a bullet hit object
                if (hit.transform.tag == "Untagged")
                {
                    // Parenting the hole keeps it on the surface if that object moves, and
                    // destroys it along with the object.
                    GameObject Hole = Instantiate(untagged, Position, Rotation) as GameObject;
                    Hole.transform.parent = hit.transform;
                }
                if (hit.transform.tag == "Wall")
                {
                    GameObject Hole = Instantiate(Concrete, Position, Rotation) as GameObject;
                    Hole.transform.parent = hit.transform;
                }
            } // end of hit something test

        // A miss leaves hit.transform null and ends the shot here.
        if (hit.transform == null)
            yield break;

        GameObject hitedObject = null;
            for (int i = 0; i < enemy.Length; i++)
            {
                // Tags follow the same "Enemy" + (i+1) scheme, so enemy[i] must carry the tag for
                // i+1.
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
 // Turns the other enemies near the one that was shot. The distance must be over 1, so the shot
 // enemy itself, at distance 0, is skipped. With frndrange 100, an enemy 40 away turns and raises
 // alert, and one 120 away is left alone. Once alert is true, the win check in Update fails until
 // Start runs again.
 for (int i = 0; i < enemy.Length; i++)
            {
                frndDistance = Vector3.Distance(hitedObject.transform.position,enemy[i].transform.position );
                Debug.Log("frndDistance" + frndDistance);
                if (!(frndDistance >= frndrange) && frndDistance > 1)
                {
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.RequireReceiver);
                    alert = true;
                    Debug.Log("alert"+ alert);
                }
            }
        yield return new WaitForSeconds(1);
    
    }
    /// <summary>
    /// The playing flag keeps empty clicks from overlapping. Each click plays 0.2 s after the
    /// request, and another cannot start for 0.4 s.
    /// </summary>
    public virtual IEnumerator OutOfAmmo()
    {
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
    public virtual void Main() {}

}
