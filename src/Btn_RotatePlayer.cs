/*
 * Turns input into look rotation through FPS_Events.InputRotationVector. Off mobile it scales the
 * mouse axes by sensitivity every frame. During a touch hold it scales the finger drag by a
 * divider that get_Resol picks from screen size and sniper zoom, normalizes it to an 800x480
 * screen and multiplies by frame time. Release sends zero. Start logs the screen size and DPI.
 */
using UnityEngine;

public class Btn_RotatePlayer : MonoBehaviour {
	
	
	bool isComputerControlled = false;
	
	[System.Serializable]
    public class RotatePlayerBtn {
		
		/// <summary>
		/// Read only on touch, and get_Resol overwrites it before every use.
		/// </summary>
		public float rotatePlayerDivider = 3;
		public float mouseSensitivityX = 15;
		public float mouseSensitivityY = 15;
	
	}
    public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public RotatePlayerBtn rotatePlayerBtn = new RotatePlayerBtn();
	
	public void Reset () {
		
	}
	public void Awake () {
		
		
		
		isComputerControlled = (Application.platform == RuntimePlatform.IPhonePlayer || 
		                Application.platform == RuntimePlatform.Android) ? false : true;
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
		
	}
	
	void Start ()
	{
		int x = Screen.width;
		int y = Screen.height;
		
		Debug.Log (x);
		Debug.Log (y);
		Debug.Log ("DPI " + Screen.dpi);
	
	}
	
	void Update () {
		
		if(isComputerControlled){
			
			
		   
		    float mouseX = Input.GetAxis("Mouse X") * rotatePlayerBtn.mouseSensitivityX;
			float mouseY = Input.GetAxis("Mouse Y") * rotatePlayerBtn.mouseSensitivityY;
						
			FPS_Events.InputRotationVector (new Vector3(mouseX,mouseY,0));
			
		}
	}
	
	/// <summary>
	/// Picks rotatePlayerDivider from exact screen sizes and ZoomSniper.smallView, where a smaller
	/// divider means faster turning. In each case smallView true gives the smaller value. Unlisted
	/// sizes use 0.06 or 0.08. For example, 1024x600 gives 0.17 or 0.20.
	/// </summary>
	void get_Resol ()
	{
		Debug.Log("DPI" + Screen.dpi);
		if ( Screen.width == 480 && Screen.height == 320 ) {
		

			if ( ZoomSniper.smallView == true ) {
				rotatePlayerBtn.rotatePlayerDivider = 0.11f;
		
			}else{
			    rotatePlayerBtn.rotatePlayerDivider = 0.13f;
			}
	
						
			} else if ( Screen.width == 800 && Screen.height == 480 ) {
				
			
						if ( ZoomSniper.smallView == true ) {
				rotatePlayerBtn.rotatePlayerDivider = 0.05f;
		
			}else{
			    rotatePlayerBtn.rotatePlayerDivider = 0.08f;
			}
			} else if ( Screen.width == 854 && Screen.height == 480 ) {
				
				if ( ZoomSniper.smallView == true ) {
				rotatePlayerBtn.rotatePlayerDivider = 0.05f;
		
			}else{
			    rotatePlayerBtn.rotatePlayerDivider = 0.08f;
			}
			}else if ( Screen.width == 1024 && Screen.height == 600 ) {
				
				if ( ZoomSniper.smallView == true ) {
				rotatePlayerBtn.rotatePlayerDivider = 0.17f;
		
			}else{
			    rotatePlayerBtn.rotatePlayerDivider = 0.20f;
			}
			}else if ( Screen.width == 1280 && Screen.height == 752 ) {
				
			if ( ZoomSniper.smallView == true ) {
				rotatePlayerBtn.rotatePlayerDivider = 0.03f;
				Debug.Log(rotatePlayerBtn.rotatePlayerDivider);
			}else{
			    rotatePlayerBtn.rotatePlayerDivider = 0.08f;
				Debug.Log(rotatePlayerBtn.rotatePlayerDivider);
			}
			}else{
			
				if ( ZoomSniper.smallView == true ) {
				rotatePlayerBtn.rotatePlayerDivider = 0.06f;
		
			}else{
			    rotatePlayerBtn.rotatePlayerDivider = 0.08f;
			}
			
			
			}
	
	}
	
	public void  OnTouchDown(Touch touch){
		
	}
	public void  OnTouchHold(Touch touch){
		
		// Runs on every hold frame, so the divider follows zoom changes and replaces any inspector
		// value.
		get_Resol ();
		
		// Scaling the divider by screen size relative to 800x480 makes the same fraction of the
		// screen give the same turn. Example: at 800x480 with divider 0.08 and deltaTime 0.02, a
		// 4-pixel x drag gives 4 / 0.08 * 0.02 = 1, and 8 pixels at 1600 wide gives the same.
		FPS_Events.InputRotationVector (new Vector3(
		                                            
		                                            	(touch.deltaPosition.x/				(rotatePlayerBtn.rotatePlayerDivider*(Screen.width/800f)) )* Time.deltaTime,
														(touch.deltaPosition.y/				(rotatePlayerBtn.rotatePlayerDivider* (Screen.height/480f) ))* Time.deltaTime,
														0));
		
		
	}
	public void OnTouchUp(Touch touch){
		
		FPS_Events.InputRotationVector (Vector3.zero);
	}
	void OnEnable () {
	    FPS_Input.AddButton (btnInfo);
		
	}
	void OnDisable () {
		
	    FPS_Input.RemoveButton (btnInfo);
	}
}
