using UnityEngine;
using System.Collections;


/// <summary>
/// Moves an object along its local y axis at movespeed units per second and turns it from yaw 180
/// to 270 in 5-degree steps as it passes through a collider tagged "trigger", with pitch held at
/// 270.
/// </summary>
public class CAR1 : MonoBehaviour {
	public float movespeed=3;
	public float rot_speed=3;
	
	// Use this for initialization
	public void Start () {
		// Pitch 270 tips the object so its local y axis, which Update moves along, lies in the
		// horizontal plane.
		transform.eulerAngles = new Vector3 (270, 180, 0);
	}
	
	// Update is called once per frame
	public void Update () {
		transform.Translate (0, movespeed * Time.deltaTime, 0);
		
	}
	
	/// <summary>
	/// Unity runs the returned IEnumerator as a coroutine: it waits 0.4 s, then sets yaw 185
	/// through 220, one step every 0.05 s.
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
	/// Starts at once on leaving the trigger and does not wait for the enter sequence; yaw goes
	/// from 225 to 260, then to 270, so the full turn is 90 degrees.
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
		}
	}
}
