using UnityEngine;

/// <summary>
/// Acts as a barrier that destroys bullets and vehicles striking it, replacing some with new
/// objects at fixed positions, and sets the static missHit flag when a Jeep arrives before
/// Enemy_On_Car.hit_on_car is true.
/// </summary>
public class CollisionWall : MonoBehaviour {
	public GameObject car;
	public GameObject car1;
	
	public static bool missHit;
	// Use this for initialization
	public void Start () {
		missHit = false;
	}
	
	// Update is called once per frame
	public void Update () {
		
	}

	public void  OnCollisionEnter  (Collision collision)
	{
		if (collision.gameObject.tag == "EnemyBullet") {
			Destroy (collision.gameObject);
			
		}
		if (collision.gameObject.tag == "Bullet") {
			Destroy (collision.gameObject);
		}

		if(collision.gameObject.tag =="Vehicle")
		{
			Destroy (collision.gameObject);
			Instantiate(car,new Vector3(152.1045f,357.7858f,-493.2505f),Quaternion.identity);

		}
		// Unity gives this name to a copy of a prefab named "Bus 1"; the tests are separate ifs,
		// so one object can match several of them.
		if(collision.gameObject.name=="Bus 1(Clone)")
		{
			Destroy (collision.gameObject);
			Instantiate(car1,new Vector3(143.9257f,357.7858f,-525.863f),Quaternion.identity);
		}
		

		if(collision.gameObject.tag =="Car")
		Destroy (collision.gameObject);
		
		if(collision.gameObject.tag =="Jeep")
		{
			Destroy (collision.gameObject);// enemy jeep//destroy
			if(!Enemy_On_Car.hit_on_car)
			{
				missHit=true;
				Debug.Log("missHit"+missHit);
			}
			
			
		}
		if(collision.gameObject.tag =="LastJeep")
		Destroy (collision.gameObject);// enemy jeep//destroy 
		
		
	}

}
