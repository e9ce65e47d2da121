/*
 * Raises the agent motor's maxForwardSpeed to newSprintSpeed while the button is touched and
 * restores the earlier speed on release. The button is registered with FPS_Input only while
 * enabled.
 */
using UnityEngine;

public class Btn_Sprint : MonoBehaviour {
	
	public M_Agent_Regular agent;
	public float newSprintSpeed;
	
	float oldSpeed;
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	
	void Awake () {
		
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		// Captured once in Awake, so touch-up always restores this value, whatever the speed was
		// changed to in between.
		oldSpeed = agent.motor.movement.maxForwardSpeed;
	}
	
	void Update () {
		
		
	}
	
	void OnTouchDown (Touch touch) {
		
		agent.motor.movement.maxForwardSpeed = newSprintSpeed;
		
	}
	void OnTouchHold (Touch touch) {
		
		
	}
	void OnTouchUp (Touch touch) {
		
		agent.motor.movement.maxForwardSpeed = oldSpeed;
		
	}
	
	void OnEnable () {
		
		FPS_Input.AddButton (btnInfo);
		
	}
	void OnDisable () {
		FPS_Input.RemoveButton (btnInfo);
	}
	
	
}
