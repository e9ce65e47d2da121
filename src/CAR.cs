/*
 * Drives an object forward along its local y axis at movespeed units per second and, as it passes
 * through a collider tagged "trigger", turns it 90 degrees in 5-degree yaw steps. The turn is
 * split between entering and leaving the trigger, and leaving also spawns two prefabs at fixed
 * world positions, three seconds apart.
 */
using UnityEngine;
using System.Collections;


public class CAR : MonoBehaviour {
	public float movespeed=3;
	public float rot_speed=3;
	public GameObject bus;
	public GameObject bus1;
	
	// Use this for initialization
	public void Start () {
		transform.eulerAngles = new Vector3 (270, 180, 0);
	}
	
	// Update is called once per frame
	public void Update () {
		transform.Translate (0, movespeed * Time.deltaTime, 0);

	}
	
	/// <summary>
	/// Unity runs this as a coroutine: after 0.4 s the yaw goes from 185 to 220 in eight steps 0.05
	/// s apart, about 0.35 s in all.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider col)
	{
		
		if (col.gameObject.tag == "trigger") {
			yield return new WaitForSeconds (.40f);
			transform.eulerAngles = new Vector3 (270, 185, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 190, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 195, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 200, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 205, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 210, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 215, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 220, 0);
		}
	}

	/// <summary>
	/// Continues from 225 to 260, then jumps 10 degrees to 270, ending 90 degrees from the starting
	/// 180; the single Translate moves one frame's distance.
	/// </summary>
	public IEnumerator OnTriggerExit(Collider col)
	{
		
		if (col.gameObject.tag == "trigger") {
			transform.eulerAngles = new Vector3 (270, 225, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 230, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 235, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 240, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 245, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 250, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 255, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 260, 0);
			yield return new WaitForSeconds (0.05f);
			transform.eulerAngles = new Vector3 (270, 270, 0);
			transform.Translate (0, movespeed * Time.deltaTime, 0);
			Debug.Log ("trig");

			Instantiate (bus1, new Vector3 (120.5243f, 357.5039f, -433.2819f), Quaternion.identity);
			// bus follows bus1 after 3 s; the wait lives in this coroutine, so destroying the car
			// first stops the second spawn.
			yield return new WaitForSeconds (3);
			Instantiate (bus, new Vector3 (173.893f, 357.5039f, -428.1666f), Quaternion.identity);


		}
	}
}
