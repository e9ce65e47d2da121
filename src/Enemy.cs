using UnityEngine;

/// <summary>
/// Turns this object each frame toward the object tagged "Player", easing the turn with Slerp, and
/// stores the distance to that object in distance.
/// </summary>
public class Enemy : MonoBehaviour {
	public GameObject lazer_Pref;
	public float fireRate=.5F;  // time between bullet spawning
	public float nextShot =.01f;
	public Transform  target;
	public int moveSpeed;
	public int rotationSpeed;
	public int maxDistance;
	 public Transform ME;
	public float distance;
	public float range = 100;
	public object getIntial;
	
	
	
	/// <summary>
	/// ME is cached in Awake so that it is set before Start reads it.
	/// </summary>
	public void Awake () {
		ME=transform;
	}
	
	// Use this for initialization
	public void Start () {
		
		GameObject go=GameObject.FindGameObjectWithTag("Player");
		target=go.transform;
		getIntial=ME.rotation;
	}
	
	// Update is called once per frame
	public void Update () {
		
		Attack();
	}
	
	public void Attack ()
	{
		

		distance=Vector3.Distance(ME.position, target.transform.position);
		Debug.Log(distance);

		Vector3 direction = (target.position - transform.position).normalized;
		float direction_dot = Vector3.Dot (direction, transform.forward);

		// Slerp moves through a fraction rotationSpeed*deltaTime of the remaining angle, e.g.
		// 2*0.016=0.032 at 60 fps, so turning slows near the target; a rotationSpeed of 0 never
		// turns.
		ME.rotation = Quaternion.Slerp(ME.rotation,Quaternion.LookRotation(target.position-ME.position),rotationSpeed*Time.deltaTime);


				Debug.Log ("TARGETFOUND");

		
	}
	public void attacker()
	{
		InvokeRepeating("Attack",0.1F, 0.1F);
	
	}
}
