/*
 * Toggles a sniper scope by switching the main camera's field of view between 70 and 20 and
 * swapping two crosshair objects. Holding the z key or tapping switchView drives the toggle. The
 * flags on Pause and EnemyFire force the wide view every frame and block zooming in, and the
 * static smallView keeps the tap state across instances.
 */
using UnityEngine;

[System.Serializable]
public class ZoomSniper : MonoBehaviour
{
	[System.NonSerialized]
	public static bool smallView = true;	
	
	public GameObject crosshairTexture;
	public GameObject crosshairTextureSmall;
	public Rect position;
	public GUITexture switchView;
	public Texture2D[] switchSelectors;
	public void Start ()
	{
		// Reset on each Start because a static field keeps its value across scene loads.
		smallView = true;
		position = new Rect(0, 0, Screen.width, Screen.height);
	}

	
	public void OnGUI ()
	{
	}
	
	public void Update ()
	{// if game is paused then make scope false
		
		if(Pause.isPaused == true || EnemyFire.is_game_over == true)
		{
			smallView = true;
			switchView.texture = switchSelectors[1];
			Camera.main.fieldOfView = 70.0f;
			crosshairTexture.SetActive(false);
			crosshairTextureSmall.SetActive(true);
		}
		if (Input.GetKeyDown ("z")) {
			// Holding z zooms only while play is running, but releasing z always restores the wide
			// view.
			if(Pause.isPaused == true || EnemyFire.is_game_over == true) return;
			switchView.texture = switchSelectors[0];
			Camera.main.fieldOfView = 20.0f;
			crosshairTexture.SetActive(true);
			crosshairTextureSmall.SetActive(false);
		}
		if (Input.GetKeyUp ("z")) {
			switchView.texture = switchSelectors[1];
			Camera.main.fieldOfView = 70.0f;
			crosshairTexture.SetActive(false);
			crosshairTextureSmall.SetActive(true);			
		}
		if (Input.touchCount > 0){
			
			foreach (Touch touch in Input.touches)
			{
				if ( touch.phase == TouchPhase.Began && switchView.HitTest( touch.position)  ) 
				{
					// if game is paused then make scope false
					if(Pause.isPaused == true || EnemyFire.is_game_over == true) return;
					// Each tap flips smallView: for example, true becomes false with field of view
					// 20 and the large crosshair shown.
					if(smallView)
					{
						smallView = false;
						switchView.texture = switchSelectors[0];
						Camera.main.fieldOfView = 20.0f;
						crosshairTexture.SetActive(true);
						crosshairTextureSmall.SetActive(false);
						Debug.Log("enter");
					}
					else
					{
						smallView = true;
						switchView.texture = switchSelectors[1];
						Camera.main.fieldOfView = 70.0f;
						crosshairTexture.SetActive(false);
						crosshairTextureSmall.SetActive(true);
						Debug.Log("exit");
					}
					
				}
			}
		}
	}
}
