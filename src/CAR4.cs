using UnityEngine;
using System.Collections;


/// <summary>
/// Moves an object along its local z axis at movespeed units per second, halts it for good once
/// Enemy_On_Car.hit_on_car is set, and turns it from yaw 180 to 270 in 5-degree steps as it passes
/// through a collider tagged "trigger".
/// </summary>
public class CAR4 : MonoBehaviour {
	public float movespeed=3;
	public float rot_speed=3;
	
	// Use this for initialization
	public void Start () {
		Time.timeScale = 1f;
		transform.eulerAngles = new Vector3 (0, 180, 0);
	}
	
	// Update is called once per frame
	public void Update () {
		
		// Movement comes before the check, so the object still moves once on the frame in which
		// hit_on_car becomes true; nothing here restores movespeed afterwards.
		transform.Translate (0, 0, movespeed * Time.deltaTime);
		if (Enemy_On_Car.hit_on_car)
			movespeed = 0;
	}
	
	/// <summary>
	/// Unity runs this coroutine once per enter event: after 0.4 s the yaw steps from 185 to 220
	/// every 0.05 s. Setting movespeed to 0 does not stop the turning.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider col)
	{
		
		if (col.gameObject.tag == "trigger") {
			yield return new WaitForSeconds (.40f);
			transform.eulerAngles = new Vector3 (0, 185, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 190, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 195, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 200, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 205, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 210, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 215, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 220, 0);
		}
	}
	
	/// <summary>
	/// Begins on leaving without waiting for the enter steps, and ends at yaw 270, 90 degrees from
	/// Start's 180.
	/// </summary>
	public IEnumerator OnTriggerExit(Collider col)
	{
		
		if (col.gameObject.tag == "trigger") {
			transform.eulerAngles = new Vector3 (0, 225, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 230, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 235, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 240, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 245, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 250, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 255, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 260, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (0, 270, 0);
			transform.Translate (0, 0, movespeed * Time.deltaTime);
			Debug.Log ("trig");
		}
	}
}
