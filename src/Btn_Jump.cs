/*
 * Drives the current motor's inputJump flag. Off mobile it is set every frame from the "Jump"
 * input. On touch it is true on down and hold and false on up. The motor is learned from
 * OnChangeCharacterMotor broadcasts received while enabled.
 */
using UnityEngine;

public class Btn_Jump : MonoBehaviour {
	
	[System.Serializable]
	public class JumpButton {
		
		public MeshRenderer renderer;
	}
	
	public JumpButton jumpBtn = new JumpButton();
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	/// <summary>
	/// Set only by OnChangeMotor, so jump input reaches only the most recently broadcast motor.
	/// </summary>
	O_CharacterMotor currentMotor;
	
	bool isComputerControlled;
	
	
	void Awake () {
		
		isComputerControlled = (Application.platform == RuntimePlatform.IPhonePlayer || 
		                Application.platform == RuntimePlatform.Android) ? false : true;
		
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
		if(isComputerControlled){
			
		}
		
	}
		
	void Start () {
		
	}
	
	void Update () {
		
		
		if(isComputerControlled){
			if(Input.GetButton("Jump")){
				InputJump (true);
			}else{
			    InputJump (false);
			}
		}
		
		
	}
	
	void InputJump (bool jump) {
		
		currentMotor.inputJump = jump;
		
	}
	
	void OnTouchDown(Touch touch){
		InputJump (true);
		// Stored on down and reset to 1111 on up.
		btnInfo.fingerId = touch.fingerId;
	}
	void OnTouchHold(Touch touch){
		InputJump (true);
	}
	void OnTouchUp(Touch touch){
		
		InputJump (false);
		btnInfo.fingerId = 1111;
	}
	
	void OnChangeMotor (O_CharacterMotor motor) {
		
		currentMotor = motor;
		
	}
	
	void OnEnable () {
		
		FPS_Input.AddButton (btnInfo);
		FPS_Events.OnChangeCharacterMotor += OnChangeMotor;
	}
	void OnDisable () {
		FPS_Input.RemoveButton (btnInfo);
		// Clears the flag on disable so the motor is not left jumping when this button stops
		// receiving touch-up.
		InputJump (false);
		FPS_Events.OnChangeCharacterMotor -= OnChangeMotor;
	}
}
