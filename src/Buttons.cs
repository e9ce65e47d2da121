/*
 * Runs a menu screen: Start restores normal time and sets the music and the sound icon from the
 * saved PlayerPrefs key "ON" (0 plays, 1 stops), and Update turns touches on three GUI textures
 * into actions. A touch's Began phase shows a pressed icon or toggles sound; its Ended phase acts
 * on the button and restores the idle icons. On Android the back key loads another scene.
 */
using UnityEngine;
using System.Collections;

public class Buttons : MonoBehaviour {
	
	public GUITexture play;
	public GUITexture more;

	public GUITexture audiob;
	
	public Texture2D[] playSelectors;
	public Texture2D[] moreSelectors;
	public Texture2D[] audiobSelectors;
	public bool quit;
	public AudioClip button_click;
	
	public IEnumerator Start () {
		
		Time.timeScale = 1f;
		SelectLevel.mission_no = false;
		
		// GetInt returns 0 for a missing key, so a first launch marks "first" and starts the
		// music; "ON" is left unset, which also reads as 0 (sound on).
		if (PlayerPrefs.GetInt ("first") == 0) {
			PlayerPrefs.SetInt ("first", 1);
			 
			audio.Play ();
			audiob.texture = audiobSelectors [0];
		} else if (PlayerPrefs.GetInt ("first") == 1) {
			if (PlayerPrefs.GetInt ("ON") == 0) {
				
				audio.Play ();
				audiob.texture = audiobSelectors [0];
			} else if (PlayerPrefs.GetInt ("ON") == 1) {
				
				audio.Stop ();
				audiob.texture = audiobSelectors [1];
			}
			
			}

		Debug.Log (PlayerPrefs.GetInt ("ON"));


		yield return new WaitForSeconds (1);


	}
	
	// Update is called once per frame
	public void Update () {
		
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				quit = true;
				level_to_load ();
			}
		}
		
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					// The else-if chain handles at most one button per touch, tested in the order
					// play, sound, more; index 1 of each selector array is the pressed icon.
					if (play.HitTest (touch.position)) {
				
						if (PlayerPrefs.GetInt ("ON") == 0)
							audio.PlayOneShot (button_click);
						else if (PlayerPrefs.GetInt ("ON") == 1)
							audio.Stop ();
					
						play.texture = playSelectors [1];
					} else if (audiob.HitTest (touch.position)) {
						audio.PlayOneShot (button_click);
						if (PlayerPrefs.GetInt ("ON") == 0) {
							PlayerPrefs.SetInt ("ON", 1);
							audio.Stop ();
							audiob.texture = audiobSelectors [1];
						} else if (PlayerPrefs.GetInt ("ON") == 1) {
							PlayerPrefs.SetInt ("ON", 0);
							audio.Play ();
							audiob.texture = audiobSelectors [0];
						}
					} else if (more.HitTest (touch.position)) {
						if (PlayerPrefs.GetInt ("ON") == 0)
							audio.PlayOneShot (button_click);
				
						more.texture = moreSelectors [1];
					
					}			
				} else if (touch.phase == TouchPhase.Ended) {
					if (play.HitTest (touch.position)) {
				
						if (PlayerPrefs.GetInt ("ON") == 0)
							audio.PlayOneShot (button_click);
						Application.LoadLevel ("SelectLevel");
					} else if (audiob.HitTest (touch.position)) {

					} else if (more.HitTest (touch.position)) {
						if (PlayerPrefs.GetInt ("ON") == 0)
							audio.PlayOneShot (button_click);
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
					}
					
					// Any touch that ends, whether on a button or not, puts both icons back to
					// index 0.
					play.texture = playSelectors [0];
					more.texture = moreSelectors [0];
				}
			}
		}
	}
	
	public void level_to_load ()
	{
		
		Application.LoadLevel ("LevelSelection");
	}
}
