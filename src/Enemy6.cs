/*
 * Patrols between two waypoints, aims at the Player-tagged object once callRotate runs, and plays
 * a death clip after hitCount, following the same flag sequence as Enemy5. It differs in two ways:
 * at death it looks up EnemyFire by the name Enemy6, and while standing at point2 it writes a yaw
 * of 125 degrees to point1. getData counts the kill for whichever of the ten named scenes is
 * loaded.
 */
using UnityEngine;

[System.Serializable]
public class Enemy6 : MonoBehaviour
{
	public Transform target;
	public float moveSpeed = 2;
	public float rotationSpeed = 1;
	public Transform ME;
	public object getIntial;
	public float speed = 10;
	private Vector3 dir;
	private float direction;
	public bool hit = false;
	public bool fire = false;
	public bool die = false;
	public bool once = false;
	public bool ready = false;
	public GameObject point1;
	public GameObject point2;
	public int dieCounter = 0;
	[System.NonSerialized]
	public static bool done6;
	float timer = 0.0f;

	public void Awake () {
	   ME = this.transform;  //get the transform to be rotated.
	}
	public void Start () {
		GameObject targetSearch = GameObject.FindGameObjectWithTag ("Player");
    	target = targetSearch.transform;
    	getIntial = ME.rotation;
    	ready = true;
    	die = false;
    	dieCounter = 0;
    	done6 = false;
	}
	public void Update () {
		if(hit == false && die == false){
			move();
		}
		if(once == true && die == true){
			getData();
			// Found by the name Enemy6 across the scene rather than through this component's own
			// gameObject.
			EnemyFire Fire = (EnemyFire) GameObject.Find ("Enemy6").GetComponent (typeof(EnemyFire)); //Reference the otherMonoBehaviour script.
			Fire.enabled = false; 
			
			CancelInvoke ("Rotate");
			animation.wrapMode = WrapMode.ClampForever;
			// ClampForever, set just above, holds the clip on its last frame instead of looping it
			// as move's Loop mode would.
			animation.Play("Take 001");
			
			animation["Take 001"].speed = 0.6f;
			
			once = false;
			done6 = true;
			
		}
		
	}
	
	 
	
	  
	public void move(){
	      	animation.wrapMode = WrapMode.Loop;
		animation.Play("IdleWalk");
		animation["IdleWalk"].speed = 0.6f;
		if(ready ==true)
	      {
  
 	    	ME.rotation = point1.transform.rotation;
	     	transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
	        }
	        
	        // MoveTowards puts the enemy exactly on point1 when the remaining distance is within
	        // one step, so this comparison is reached rather than overshot.
	        if(transform.position == point1.transform.position)
		    {
		    	
				animation.Play("Idle1");
                timer += Time.deltaTime;
                // The timer counts up to five seconds, about 300 frames at 60 fps, before ready
                // turns false and the walk to point2 starts.
                if(timer >= 5.0f)
                {
                    ready = false;
                    timer = 0;
                    
                }
		    }   
		    if(ready == false)
	      {
	                animation.Play("IdleWalk");
		// Faster walk clip on the leg toward point2.
		animation["IdleWalk"].speed = 0.8f;

	    	ME.rotation = point2.transform.rotation;
	     	transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
		}   
		
		if(transform.position == point2.transform.position){
			// Rewritten each frame at point2. point1's world yaw becomes 125 degrees, and this
			// enemy then copies that as its heading for the walk back.
			point1.transform.eulerAngles = new Vector3(0, 125, 0);
		      animation.Play("Idle1");
                timer += Time.deltaTime;
                if(timer >= 5.0f)
                {
                    ready = true;
                    timer = 0;
                   
                }       
		}
	}

 	public void Rotate () {
 	   
     if(!die){
 	    // Each call moves a small fraction of the remaining angle toward the target, so the
 	    // rotation closes in gradually instead of snapping.
 	    ME.rotation = Quaternion.Slerp (ME.rotation, Quaternion.LookRotation (target.position - ME.position), rotationSpeed * Time.deltaTime);
	     }
	    
	    dir = (target.position - transform.position).normalized;
		// 1 when the enemy faces the target, 0 when side-on, -1 when facing away.
		direction = Vector3.Dot(dir, transform.forward);
	    
	animation.Play("ShootStraight");
  	animation["ShootStraight"].speed = 0.5f;

		
	EnemyFire Fire2 = (EnemyFire) gameObject.GetComponent (typeof(EnemyFire)); //Reference the otherMonoBehaviour script.
	// Enables this object's own EnemyFire on every call. The death step is what turns it back off.
	Fire2.enabled = true;
	

   }
	
	
	public void callRotate(){
		hit = true;
		 	
	  	if(!die && !once){
 	     	// Guarded so that a dying or dead enemy does not begin aiming. hit is still set above
 	     	// and halts the patrol anyway.
 	     	InvokeRepeating ("Rotate", 0.01f, 0.01f);
	   
  		   }
	     
	     
	}
	
	public void Dest(){
		Destroy(gameObject);
	}

	public void hitCount() {
		 Debug.Log("RECEIVE");
		 // Only calls made while done6 is false mark a death. After the death step sets it, calls
		 // just log.
		 if(!done6){
		 die = true; 
		 once = true;
		 }
	}
	
	public void getData(){
	string scene = Application.loadedLevelName;
	Debug.Log("name"+scene); 
	// The scene name picks the counter. Names with no case fall through without touching
	// PlayerPrefs.
	switch (scene){
		 case "counterStrike1":
		Sniper.killing1++;
     	Debug.Log("killings"+ Sniper.killing1);
		
		PlayerPrefs.SetInt("killed", Sniper.killing1);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike2":
		SniperMan2.killing2++;
     	Debug.Log("killings"+ SniperMan2.killing2);
		
		PlayerPrefs.SetInt("killed", SniperMan2.killing2);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike3":
		SniperMan3.killing3++;
     	Debug.Log("killings"+ SniperMan3.killing3);
		
		PlayerPrefs.SetInt("killed", SniperMan3.killing3);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike4":
		SniperMan4.killing4++;
     	Debug.Log("killings"+ SniperMan4.killing4);
		
		PlayerPrefs.SetInt("killed", SniperMan4.killing4);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike5":
		SniperMan5.killing5++;
     	Debug.Log("killings"+ SniperMan5.killing5);
		
		PlayerPrefs.SetInt("killed", SniperMan5.killing5);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		
		case "counterStrike6":
		SniperMan6.killing6++;
     	Debug.Log("killings"+ SniperMan6.killing6);
		
		PlayerPrefs.SetInt("killed", SniperMan6.killing6);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike7":
		SniperMan7.killing7++;
     	Debug.Log("killings"+ SniperMan7.killing7);
		
		PlayerPrefs.SetInt("killed", SniperMan7.killing7);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		
		case "counterStrike8":
		SniperMan8.killing8++;
     	Debug.Log("killings"+ SniperMan8.killing8);
		
		PlayerPrefs.SetInt("killed", SniperMan8.killing8);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike9":
		SniperMan9.killing9++;
     	Debug.Log("killings"+ SniperMan9.killing9);
		
		PlayerPrefs.SetInt("killed", SniperMan9.killing9);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
		
		case "counterStrike10":
		SniperMan10.killing10++;
     	Debug.Log("killings"+ SniperMan10.killing10);
		
		PlayerPrefs.SetInt("killed", SniperMan10.killing10);
	    Debug.Log("killed"+ PlayerPrefs.GetInt("killed"));
	    break;
	}
	}

}
