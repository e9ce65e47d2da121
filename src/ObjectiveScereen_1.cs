/*
 * Objective screen that waits for a touch on the start button. When the touch is released over the
 * button, it hides itself and turns on the Game and pause button objects; Escape instead loads the
 * Infinite scene.
 */
using UnityEngine;

[System.Serializable]
public class ObjectiveScereen_1 : MonoBehaviour
{
	public GameObject Game;
	public GUITexture startMission;
	public Texture2D[] startSelector;
	public AudioClip buttonClick;
	
	public GameObject revMob;
	public GameObject pauseButton;
	public GameObject admob;
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Writing to PlayerPrefs lets the value outlive the scene change that follows.
			PlayerPrefs.SetInt("levelToLoad", -2);
			Application.LoadLevel("Infinite");
		}
		
		if (Input.touchCount > 0){
			
			foreach (Touch touch in Input.touches)
			{
				// The pressed sprite is index 1 and the released sprite is index 0, so
				// startSelector needs at least two entries.
				if ( touch.phase == TouchPhase.Began && startMission.HitTest( touch.position)  ) 
				{
					audio.PlayOneShot(buttonClick);
					startMission.texture = startSelector[1];
				}
				if ( touch.phase == TouchPhase.Ended  &&  startMission.HitTest( touch.position) ) 
				{
					startMission.texture = startSelector[0];
					this.gameObject.active = false;
					Game.active = true;
					pauseButton.active = true;
				}
			}
		}
	}
}
