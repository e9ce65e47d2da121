/*
 * Virtual joystick that feeds FPS_Events.InputMovementVector. Off mobile it sends the Horizontal
 * and Vertical axes every frame. On touch it records where the finger went down, sends the clamped
 * offset from that point and moves a joystick graphic under the finger. On release it sends zero
 * and hides the graphic. The button is registered with FPS_Input only while enabled.
 */
using UnityEngine;

public class Btn_DPad : MonoBehaviour {

	Vector3 fingerDown;
	bool isComputerControlled = false;
	[System.Serializable]
    public class DPadBtn {
		public Transform joystickGraphic;
		public float radiusForDPad;
	}
    public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public DPadBtn dPadBtn = new DPadBtn();
	
	Vector3 inputVec;
	
	public void Reset () {
		
		
	}
	public void Awake () {
		
	
		
		isComputerControlled = (Application.platform == RuntimePlatform.IPhonePlayer || 
		                Application.platform == RuntimePlatform.Android) ? false : true;
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
		
		if(isComputerControlled){
			try{
			}catch{}
		}
				
	}
	
	void Start () {
		
	}
	
	void Update () {
		
		if(isComputerControlled){
		   
		   // Screen-style axes map to x and z, leaving y at 0 for ground movement.
		   inputVec =  new Vector3 (Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"));
		   
		   
		   FPS_Events.InputMovementVector (inputVec);	
		   
		   
		}
	}
	void OnEnable () {
		FPS_Input.AddButton (btnInfo);
	}
	void OnDisable () {
	    FPS_Input.RemoveButton (btnInfo);
	}
	public void  OnTouchDown(Touch touch){
		
		btnInfo.fingerId = touch.fingerId;
		fingerDown = new Vector3 (touch.position.x, touch.position.y, 0);
		dPadBtn.joystickGraphic.gameObject.SetActive(true);
		
	}
	public void  OnTouchHold(Touch touch){
    
		// Offset from the touch-down point divided by radiusForDPad, with each axis clamped to
		// [-1, 1] and screen y mapped to z. Example: with radius 100, a finger 50 px right and 150
		// px up gives (0.5, 0, 1).
		FPS_Events.InputMovementVector (new Vector3(Mathf.Clamp((((touch.position.x - fingerDown.x)/(dPadBtn.radiusForDPad))),-1,1),0,Mathf.Clamp((((touch.position.y - fingerDown.y)/(dPadBtn.radiusForDPad))),-1,1)));
		
		// Places the graphic at the finger, 50 units in front of the GUI camera.
		dPadBtn.joystickGraphic.position = btnInfo.guiCam.ScreenToWorldPoint(new Vector3 (touch.position.x, touch.position.y,50));
		
		
	}
	public void OnTouchUp(Touch touch){
		
		// Sending zero stops movement as soon as the finger lifts.
		FPS_Events.InputMovementVector (Vector3.zero);
		btnInfo.fingerId = 1111;
		dPadBtn.joystickGraphic.gameObject.SetActive(false);
	}
}
