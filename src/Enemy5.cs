/*
 * Runs the same two-waypoint patrol, aim and death cycle as Enemy4, and also switches an EnemyFire
 * component. Each Rotate call enables the EnemyFire on this object, and the death step in Update
 * disables the one on the object named Enemy5. While the enemy stands at point2, move keeps
 * resetting point1's yaw to 240 degrees, which sets the heading of the walk back. Dest destroys
 * the whole game object.
 */
using UnityEngine;

[System.Serializable]
public class Enemy5 : MonoBehaviour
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
	public static bool done5;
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
    	done5 = false;
	}
	public void Update () {
		if(hit==false && die==false){
			move();
		}
		if(once == true && die == true){
			getData();
			
			// Looked up by the scene-wide name Enemy5, not through this component's own gameObject
			// as in Rotate, so an object with that name and an EnemyFire has to exist.
			EnemyFire Fire = (EnemyFire) GameObject.Find ("Enemy5").GetComponent (typeof(EnemyFire)); //Reference the otherMonoBehaviour script.
			Fire.enabled = false; 
			
			
			CancelInvoke ("Rotate");
			animation.wrapMode = WrapMode.ClampForever;
			// ClampForever holds the death clip's last frame, and die stays true, so move()
			// never plays the walk again.
			animation.Play("Take 001");
			animation["Take 001"].speed = 0.6f;
			once = false;
			done5 = true;
		}
		
	}
	
	 
	
	  
	public void move(){
		animation.wrapMode = WrapMode.Loop;
		// Started on every call, then overridden in the same frame by Idle1 whenever the enemy
		// stands on a waypoint, because the last Play on the legacy Animation component takes
		// over.
		animation.Play("IdleWalk");
		animation["IdleWalk"].speed = 0.6f;
		if(ready ==true)
	      {
 	    
 	    	ME.rotation = point1.transform.rotation;
	     	transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
	        }
	        
	        // True once MoveTowards snaps onto the waypoint, which happens when the remaining
	        // distance is no more than moveSpeed * Time.deltaTime.
	        if(transform.position == point1.transform.position)
		    {
		    	
				animation.Play("Idle1");
                timer += Time.deltaTime;
                // Five seconds of idling, then the direction flips.
                if(timer >= 5.0f)
                {
                    ready = false;
                    timer = 0;
                    
                }
		    }   
		    if(ready == false)
	      {
	        animation.Play("IdleWalk");
		// The return leg runs the walk clip faster, 0.8 against 0.6.
		animation["IdleWalk"].speed = 0.8f;
	    	ME.rotation = point2.transform.rotation;
	     	transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
		}   
		
		if(transform.position == point2.transform.position){
			// Runs on every frame spent at point2 and sets point1's world rotation to yaw 240.
			// Because the outbound walk copies point1's rotation, the enemy faces that way when
			// heading back.
			point1.transform.eulerAngles = new Vector3(0, 240, 0);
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
 	    // Eases toward facing the target by rotationSpeed * Time.deltaTime of the remaining angle
 	    // per call, for example 1% with rotationSpeed 1 and a 0.01 s frame.
 	    ME.rotation = Quaternion.Slerp (ME.rotation, Quaternion.LookRotation (target.position - ME.position), rotationSpeed * Time.deltaTime);
	     }
	    
	    dir = (target.position - transform.position).normalized;
		direction = Vector3.Dot(dir, transform.forward);
	    
	animation.Play("ShootStraight");
  	animation["ShootStraight"].speed = 0.5f;
  	EnemyFire Fire2 = (EnemyFire) gameObject.GetComponent (typeof(EnemyFire)); //Reference the otherMonoBehaviour script.
	// Re-enabled on each Rotate call, so it stays on until the death step in Update cancels
	// Rotate.
	Fire2.enabled = true;
	


		
   }
	
	
	public void callRotate(){
		hit = true;
		 	
	  	if(!die && !once){
 	     	// First call after 0.01 s, then repeating at that interval until
 	     	// CancelInvoke("Rotate") runs in Update.
 	     	InvokeRepeating ("Rotate", 0.01f, 0.01f);
	   
  		   }
	     
	     
	}
	
	public void Dest(){
		// Destroy takes effect at the end of the current frame, not immediately.
		Destroy(gameObject);
	}

	public void hitCount() {
		 Debug.Log("RECEIVE");
		 if(!done5){
		 die = true; 
		 once = true;
		 }
	}
	
	public void getData(){
	string scene = Application.loadedLevelName;
	Debug.Log("name"+scene); 
	// Only scene names counterStrike1 to counterStrike10 count a kill. Each writes its own counter
	// to the shared PlayerPrefs key killed, replacing the previous value.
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
