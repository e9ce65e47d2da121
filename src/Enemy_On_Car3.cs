/************************* Enemy AI ***********************
**********************************************/

using UnityEngine;

[System.Serializable]
public class Enemy_On_Car3 : MonoBehaviour
{
    /// <summary>
    /// The look-at point, taken from the object tagged "Player" in Start; this must exist, or Start
    /// throws.
    /// </summary>
    public Transform target;
    public float moveSpeed;
    public float rotationSpeed;
    /// <summary>
    /// Set in Awake, so it is ready before Start stores its rotation.
    /// </summary>
    public Transform ME;
    /// <summary>
    /// The starting rotation, boxed as object and never read back in this class.
    /// </summary>
    public object getIntial;
    public float speed;
    private Vector3 dir;
    private float direction;
    public bool hit;
    public bool fire;
    /// <summary>
    /// Raised by hitCount along with once. die stays set after death and stops Rotate from turning
    /// the enemy.
    /// </summary>
    public bool die;
    public bool once;
    public bool ready;
    [System.NonSerialized]
    static public bool done3;
    public int dieCounter;
    private float timer;

    /// <summary>
    /// Defaults that serialized values saved on the component replace.
    /// </summary>
    public Enemy_On_Car3()
    {
        moveSpeed = 2;
        rotationSpeed = 1;
        speed = 10;
    }
    static Enemy_On_Car3()
    {
		// A static constructor runs only once per domain; Start repeats this reset for each new
		// instance.
		done3=false;
    }
    public virtual void Awake()
    {

        ME = transform;


    }
    // Use this for initialization
    public virtual void Start()
    {
        //Finding the Character whose tag equal to "Player"
        GameObject player = GameObject.FindGameObjectWithTag("Player");            //gets the object Player
        target = player.transform;                                                //equal a target with the Player's transform (its used as a look at point of Enemy )
        getIntial = ME.rotation;
        ready = true;
        die = false;
        dieCounter = 0;
        done3 = false;


    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Both flags are set in the same hitCount call, and once is cleared below, so this block
        // runs a single time.
        if (once && die)
        {
            // Counts the kill first; getData silently does nothing when the scene name is not one
            // of its cases.
            getData();
            // Cancels all pending Rotate invokes, however many callRotate started.
            CancelInvoke("Rotate");
            // Holds the last pose of AimDeath after it ends.
            animation.wrapMode = WrapMode.ClampForever;
            animation.Play("AimDeath");
            animation["AimDeath"].speed = 0.6f;
            once = false;
            // Shared by the whole class, so no other Enemy_On_Car3 can die until a Start clears
            // it.
            done3 = true;
            Debug.Log("Enemy3DIE");

        }



    }

    //Enemy will Rotate to the position of Player with some speed
    public virtual void Rotate()
    {
        if (!die)
 			ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        dir = (target.position - transform.position).normalized;
        // Ranges from -1, target behind, to 1, target ahead; it is only kept in a private field.
        direction = Vector3.Dot(dir, transform.forward);
        // Runs even after death, because only the turn above checks die.
        animation.Play("ShootStraight");
        animation["ShootStraight"].speed = 0.5f;
    }

    //This function is using for starting  rotation of Enemy  towards Player
    public virtual void callRotate()
    {
        // Marks the hit before any checks.
        hit = true;      //Enemy has been hit
        // A dying enemy (once set) or a dead one (die set) does not start turning again.
        if (!die && !once)
        InvokeRepeating("Rotate", 0.01f, 0.01f); //starting repeated  invoke of Rotate function
    }

    //Life and Death of Enemy
    public virtual void hitCount()
    {
        Debug.Log("RECEIVE");
        // Skips setting the flags once done3 has been raised.
        if (!done3)
        {
            die = true;
            once = true;

        }





    }

    //Accessing Data from Player
    public virtual void getData()
    {
        // The current scene name selects which level counter to raise.
        string scene = Application.loadedLevelName;
        Debug.Log("name" + scene);
        // Every case adds one to its level's static counter and writes it to the same "killed"
        // key; for example, killing10 going from 4 to 5 saves 5. Unlisted scene names record
        // nothing.
        switch (scene)
		{
			case "counterStrike1":
        Sniper.killing1 = Sniper.killing1 + 1;
        Debug.Log("killings" + Sniper.killing1);
        PlayerPrefs.SetInt("killed", Sniper.killing1);
        Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike2":                                              
                SniperMan2.killing2 = SniperMan2.killing2 + 1;                                               
                Debug.Log("killings" + SniperMan2.killing2);
                PlayerPrefs.SetInt("killed",SniperMan2.killing2);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike3":                                              
                SniperMan3.killing3 = SniperMan3.killing3 + 1;                                               
                Debug.Log("killings" + SniperMan3.killing3);
                PlayerPrefs.SetInt("killed", SniperMan3.killing3);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike4":                                              
                SniperMan4.killing4 = SniperMan4.killing4 + 1;                                               
                Debug.Log("killings" + SniperMan4.killing4);
                PlayerPrefs.SetInt("killed", SniperMan4.killing4);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike5":                                              
                SniperMan5.killing5 = SniperMan5.killing5 + 1;                                               
                Debug.Log("killings" + SniperMan5.killing5);
                PlayerPrefs.SetInt("killed", SniperMan5.killing5);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike6":                                              
                SniperMan6.killing6 = SniperMan6.killing6 + 1;                                               
                Debug.Log("killings" + SniperMan6.killing6);
                PlayerPrefs.SetInt("killed", SniperMan6.killing6);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike7":                                              
                SniperMan7.killing7 = SniperMan7.killing7 + 1;                                               
                Debug.Log("killings" + SniperMan7.killing7);
                PlayerPrefs.SetInt("killed", SniperMan7.killing7);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike8":                                              
                SniperMan8.killing8 = SniperMan8.killing8 + 1;                                               
                Debug.Log("killings" + SniperMan8.killing8);
                PlayerPrefs.SetInt("killed", SniperMan8.killing8);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike9":                                              
                SniperMan9.killing9 = SniperMan9.killing9 + 1;                                               
                Debug.Log("killings" + SniperMan9.killing9);
                PlayerPrefs.SetInt("killed", SniperMan9.killing9);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
            case "counterStrike10":                                              
                SniperMan10.killing10 = SniperMan10.killing10 + 1;                                               
                Debug.Log("killings" + SniperMan10.killing10);
                PlayerPrefs.SetInt("killed", SniperMan10.killing10);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;
			}
    }
}
