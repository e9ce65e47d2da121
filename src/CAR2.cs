using UnityEngine;
using System.Collections;


/// <summary>
/// Moves an object along its local z axis and turns it 90 degrees in 5-degree yaw steps while it
/// passes through a collider tagged "trigger": the first eight steps start 0.4 s after entering,
/// the rest on leaving.
/// </summary>
public class CAR2 : MonoBehaviour {
	public float movespeed=3;
	public float rot_speed=3;
	
	// Use this for initialization
	public void Start () {
		
		// Restores normal time in case an earlier scene left timeScale changed; both the
		// deltaTime-based movement and the WaitForSeconds steps depend on it.
		Time.timeScale = 1f;

		transform.eulerAngles = new Vector3 (0, 180, 0);
		// Overrides any inspector value, so the object always moves backward along local z at 4
		// units per second, e.g. 0.4 units over a 0.1 s frame.
		movespeed = -4;
	}
	
	// Update is called once per frame
	public void Update () {
		transform.Translate (0, 0, movespeed * Time.deltaTime);
		
	}
	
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
	/// Yaw runs from 225 to 260 in 0.05 s steps, then jumps to 270; the Translate adds one frame's
	/// movement with the same sign as Update's.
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
