using UnityEngine;
using System.Collections;

public class Credit : MonoBehaviour {
	
	
	
	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (Application.platform == RuntimePlatform.Android) {
			// GetKeyDown is true on the press's frame only, so a held key starts one load.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				StartCoroutine(level_to_load ());
			}
		}
		
		
	}
	
	public IEnumerator level_to_load ()
	{
		
		// The 0.2 second wait runs before the main menu loads.
		yield return new WaitForSeconds (.200F);
		Application.LoadLevel ("MainMenu");
	}
}
