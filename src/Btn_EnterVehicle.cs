/*
 * Registers a touch button with FPS_Input while enabled and wires its three touch callbacks, but
 * those callbacks and Update are empty, so touching it triggers nothing.
 */
using UnityEngine;

public class Btn_EnterVehicle : MonoBehaviour {
	
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	
	
	void Awake () {
		
		
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
	}
	
	
	void Update () {
		
		
	}
	
	void OnTouchDown (Touch touch) {
		
		
	}
	void OnTouchHold (Touch touch) {
		
		
	}
	void OnTouchUp (Touch touch) {
		
		
	}
	
	
	void OnEnable () {
		
		FPS_Input.AddButton (btnInfo);
		
	}
	void OnDisable () {
		FPS_Input.RemoveButton (btnInfo);
	}
	
	
	
	
}
