/*
 * Moves an enemy back and forth between two waypoint objects, resting five seconds at each, until
 * it is aimed at or killed. Update calls move only while hit and die are both false. callRotate
 * ends the patrol and starts a repeating Rotate, which turns the model toward the Player-tagged
 * object and plays a shooting clip. hitCount flags a death, and the next Update handles it a
 * single time: it records the kill with getData, cancels Rotate and plays the death clip.
 */
using UnityEngine;

[System.Serializable]
public class Enemy4 : MonoBehaviour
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
	public static bool done4;
	/// <summary>
	/// Seconds waited at the current waypoint. Both ends share it, and it returns to zero whenever
	/// the walking direction flips.
	/// </summary>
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
    	done4 = false;
	}
	public void Update () {
		// Once hit is set by callRotate, or die by hitCount, patrolling stops for good; nothing in
		// this class sets either back to false.
		if(hit==false && die==false){
			move();
		}
		// Both are true only after hitCount, and once is cleared at the end of this block, so the
		// kill is counted exactly one time.
		if(once == true && die == true){
			getData();
			CancelInvoke ("Rotate");
			animation.wrapMode = WrapMode.ClampForever;
			animation.Play("AimDeath");
			animation["AimDeath"].speed = 0.6f;
			once = false;
			done4 = true;
			
			
		}
		
	}
	
	 
	
	  
public void move(){
		
		animation.wrapMode = WrapMode.Loop;
		if(ready ==true)
	      {
 	    	animation.Play("WalkForwardNoGun");
  		animation["WalkForwardNoGun"].speed = 0.5f;
 	    	// The enemy copies the waypoint's rotation instead of turning toward its direction of
 	    	// travel, so its facing depends on how point1 is oriented.
 	    	ME.rotation = point1.transform.rotation;
	     	transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
	        }
	        
	        // MoveTowards lands exactly on the target once the remaining distance fits in one step
	        // (moveSpeed 2 at 60 fps is about 0.033 units), so this test does become true. Idle1
	        // then replaces the walk clip started above in the same frame.
	        if(transform.position == point1.transform.position)
		    {
		    	
				animation.Play("Idle1");
                timer += Time.deltaTime;
                // About 300 frames at 60 fps. Then ready flips and later calls head for point2.
                if(timer >= 5.0f)
                {
                    ready = false;
                    timer = 0;
                    
                }
		    }   
		    if(ready == false)
	      {
	        animation.Play("WalkForwardNoGun");
  		animation["WalkForwardNoGun"].speed = 0.6f;
	    	ME.rotation = point2.transform.rotation;
	     	transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
		}   
		
		if(transform.position == point2.transform.position){
			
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
 	    // Each call turns a fraction rotationSpeed * Time.deltaTime of the remaining angle, for
 	    // example 2% with rotationSpeed 1 and a 0.02 s frame, so the turn eases toward the target.
 	    ME.rotation = Quaternion.Slerp (ME.rotation, Quaternion.LookRotation (target.position - ME.position), rotationSpeed * Time.deltaTime);
	     }
	    
	    dir = (target.position - transform.position).normalized;
		// Cosine of the angle between the facing and the target: 1 when facing it, 0 side-on, -1
		// facing away.
		direction = Vector3.Dot(dir, transform.forward);
	    
	animation.Play("ShootStraight");
  	animation["ShootStraight"].speed = 0.6f;

   }
	
	
	public void callRotate(){
		hit = true;
		 	
	  	// hit is set before this test, so even when a death is pending the patrol still stops;
	  	// only the repeating aim is withheld.
	  	if(!die && !once){
 	     	InvokeRepeating ("Rotate", 0.01f, 0.01f);
	   
  		   }
	     
	     
	}

	public void hitCount() {
		 Debug.Log("RECEIVE");
		 if(!done4){
		 die = true; 
		 once = true;
		 }
	}
	
	
	public void getData(){
	string scene = Application.loadedLevelName;
	Debug.Log("name"+scene); 
	// A scene name with no case records nothing. Each case bumps that level's static counter and
	// writes it to the single PlayerPrefs key killed, so the key holds the latest scene's count
	// rather than a total.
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
