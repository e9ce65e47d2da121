/*
 * Runs a pause button and a pause window with resume, quit and replay buttons, all GUITextures
 * hit-tested by touch. When a touch begins, the button under it shows its pressed texture; when it
 * ends, that button acts and all four textures go back to index 0. PauseMenu spawns the
 * "pauseInter" prefab, moves the window to y 0.5 and freezes time. Resume, quit and replay set
 * timeScale back to 1 and return the window to y 1.5 before any scene load. isPaused is static and
 * shared.
 */
using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour {
	public GUITexture pause;
	public GUITexture resume;
	public GUITexture quit;
	public GUITexture rePlay ;
	private GameObject Interstitial;
	
	public Texture2D[] pauseSelectors;
	public Texture2D[] resumeSelectors;
	
	public Texture2D[] quitSelectors;
	public Texture2D[] replaySelectors;
	public GameObject pasuseWindow;

	public static bool isPaused = false ;
	public AudioClip button_click ;

	public virtual void  Start (){
		// The prefab is loaded once here, and each PauseMenu call instantiates it.
		Interstitial = (GameObject) Resources.Load("pauseInter", typeof(GameObject));
		pasuseWindow.active = false;
		pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0.0f);
		isPaused = false;
	}
	

	public virtual void  Update (){
	// The back key pauses on the frame it goes down, and not while already paused, so one press
	// spawns one interstitial.
	if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && !isPaused)
		PauseMenu();
		if(Input.touchCount > 0){
			foreach (Touch touch in Input.touches){
				if( touch.phase == TouchPhase.Began){
					if( pause.HitTest(touch.position)){
						if (PlayerPrefs.GetInt("ON") == 0)
						audio.PlayOneShot(button_click);
						// Index 1 of each selector array is the pressed look, and index 0 is the
						// normal one.
						pause.texture = pauseSelectors[1];

					}else if(resume.HitTest(touch.position)){
						if (PlayerPrefs.GetInt("ON") == 0)
							audio.PlayOneShot(button_click);
						resume.texture = resumeSelectors[1];
					}else if(quit.HitTest(touch.position)){
						if (PlayerPrefs.GetInt("ON") == 0)
							audio.PlayOneShot(button_click);
						quit.texture = quitSelectors[1];
					}else if(rePlay.HitTest(touch.position)){
						if (PlayerPrefs.GetInt("ON") == 0)
							audio.PlayOneShot(button_click);
						rePlay.texture = replaySelectors[1];
					}
				}else if(touch.phase == TouchPhase.Ended){
					if(pause.HitTest(touch.position)){
						if(!EnemyFire.is_game_over){
						
						// Already paused: the release only resets the textures below.
						if (!isPaused)
						PauseMenu();										
						}
					}else if( resume.HitTest(touch.position)) {
						Time.timeScale = 1;
						isPaused = false;
						pasuseWindow.active = false;
						pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0.0f);
						
					}else if( quit.HitTest(touch.position)) {
						// Time.timeScale carries across scene loads, so it is restored before the
						// menu loads.
						Time.timeScale = 1;
						isPaused = false;
						pasuseWindow.active = false;
						pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0.0f);
						Application.LoadLevel("MainMenu");
					}else if (rePlay.HitTest(touch.position)) {
						Time.timeScale = 1;
						isPaused = false;
						pasuseWindow.active = false;
						pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, 0.0f);
						Application.LoadLevel(Application.loadedLevel);
					}
					// This runs for every ended touch, even one over no button.
					pause.texture = pauseSelectors[0];
					resume.texture = resumeSelectors[0];
					quit.texture = quitSelectors[0];
					rePlay.texture = replaySelectors[0];
				}		
			}
		}
	}
	
	public virtual void  PauseMenu (){
	Instantiate(Interstitial, Vector3.zero, Quaternion.identity);
		pasuseWindow.active = true;
		pasuseWindow.transform.position = new Vector3(0.5f, 0.5f, 0.0f);
		Time.timeScale = 0;
		isPaused = true;
		Debug.Log("Time" + isPaused);
	}
	
	public virtual void  Main (){}
}
