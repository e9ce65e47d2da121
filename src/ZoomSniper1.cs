/*
 * Sniper zoom that toggles the main camera between field of view 60 and 20 and swaps crosshair
 * objects, driven by the z key or by tapping switchView. It has no pause or game-over checks, and
 * Escape loads the Infinite scene.
 */
using UnityEngine;

[System.Serializable]
public class ZoomSniper1 : MonoBehaviour
{

	public GameObject crosshairTexture;
	public GameObject crosshairTextureSmall;
	public Rect position;
	public GUITexture switchView;
	/// <summary>
	/// Instance field, so each component tracks its own zoom state; only the touch toggle updates
	/// it.
	/// </summary>
	public bool smallView = true;

	public void Start ()
	{
		position = new Rect(0, 0, Screen.width, Screen.height);
	}

	
	public void OnGUI ()
	{
	}
	
	public void Update ()
	{
		if (Input.GetKeyDown ("z")) {
			Camera.main.fieldOfView = 20.0f;
			crosshairTexture.SetActive(true);
			crosshairTextureSmall.SetActive(false);
		}
		if (Input.GetKeyUp ("z")) {
			Camera.main.fieldOfView = 60.0f;
			crosshairTexture.SetActive(false);
			crosshairTextureSmall.SetActive(true);			
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("Infinite");
		}
		if (Input.touchCount > 0){
			
			foreach (Touch touch in Input.touches)
			{
				// Only the Began phase toggles, so a finger held on the button flips the view
				// once.
				if ( touch.phase == TouchPhase.Began && switchView.HitTest( touch.position)  ) 
				{
					if(smallView)
					{
						smallView = false;
						Camera.main.fieldOfView = 20.0f;
						crosshairTexture.SetActive(true);
						crosshairTextureSmall.SetActive(false);
						Debug.Log("enter");
					}
					else
					{
						smallView = true;
						Camera.main.fieldOfView = 60.0f;
						crosshairTexture.SetActive(false);
						crosshairTextureSmall.SetActive(true);
						Debug.Log("exit");
					}
					
				}
			}
		}
	}
}
