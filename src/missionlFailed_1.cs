/*
 * Mission failed screen that hides the gameplay textures, gun and player GUI on Start, then
 * handles touches on the replay and home buttons. A press swaps a button to its pressed sprite. A
 * release over a button stores levelToLoad in PlayerPrefs and loads the Infinite scene: 1 for
 * replay, -2 for home.
 */
using UnityEngine;

[System.Serializable]
public class missionlFailed_1 : MonoBehaviour
{	
	public GUITexture replay;
	public GUITexture home;
	public Texture2D[] replaySelectors;
	public Texture2D[] homeSelectors;	
	public AudioClip buttonClick;	
	
	public GameObject textures;
	public GameObject guiPlayer;
	public GameObject gun;
	public GameObject[] resetObjects;
	public GameObject[] levels;	
	public object currentLevelNumber;
	
	[System.NonSerialized]
	public static bool failed = false;

	public void Start ()
	{
		textures.active = false;
		gun.active = false;
		guiPlayer.active = false;
	}
	
	public void Update ()
	{
		if (Input.touchCount > 0){
			
			foreach ( Touch touch in Input.touches )
			{
				// Because of the else if, a touch that begins over both buttons highlights only
				// replay.
				if ( touch.phase == TouchPhase.Began && replay.HitTest( touch.position)  ) 
				{
					audio.PlayOneShot(buttonClick);
					replay.texture = replaySelectors[1];
				}
				else if ( touch.phase == TouchPhase.Began  &&  home.HitTest( touch.position) ) 
				{
					audio.PlayOneShot(buttonClick);
					home.texture = homeSelectors[1];
				}
				if ( touch.phase == TouchPhase.Ended && replay.HitTest( touch.position) ) 
				{
					// The selector arrays hold the released sprite at index 0 and the pressed
					// sprite at index 1.
					replay.texture = replaySelectors[0];
					audio.PlayOneShot(buttonClick);
					PlayerPrefs.SetInt("levelToLoad" , 1);
					Application.LoadLevel("Infinite");
				}
				else if ( touch.phase == TouchPhase.Ended   &&   home.HitTest( touch.position) ) 
				{
					home.texture = homeSelectors[0];
					PlayerPrefs.SetInt("levelToLoad" , -2);
					Application.LoadLevel("Infinite");
				}	
			}
		}		
	}
	public void Failed (int number)
	{
	}
}
