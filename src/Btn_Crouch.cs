/*
 * Toggles crouching from a touch or, off mobile, from the "Crouch" input. Each toggle calls
 * crouchControl.SwitchCrouch and swaps the button material. It also uses FPS_Events to switch the
 * active motor between crouchMotor and the last other motor that was broadcast. While enabled, the
 * button is registered with FPS_Input and listens for motor changes, and
 * crouchControl.UpdateCrouch runs every frame.
 */
using UnityEngine;

public class Btn_Crouch : MonoBehaviour {
	
	
	/// <summary>
	/// The last broadcast motor that was not crouchMotor, restored when standing up. It stays null
	/// until some other motor arrives through OnChangeCharacterMotor.
	/// </summary>
	O_CharacterMotor previousMotor;
	[System.Serializable]
	public class CrouchButton {
		public Material crouchingGraphic;
		public Material standingGraphic;
		
	}
	public CrouchButton crouchBtn =  new CrouchButton();
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	bool isComputerControlled = false;
	public O_CrouchControl crouchControl = new O_CrouchControl();
	public O_CharacterMotor crouchMotor = new O_CharacterMotor();
	Renderer rend;
	MeshRenderer meshRend;
	
	// Use this for initialization
	void Awake () {
		
		isComputerControlled = (Application.platform == RuntimePlatform.IPhonePlayer || 
		                Application.platform == RuntimePlatform.Android) ? false : true;
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
		// Renderer whose material SwitchCrouch swaps between the crouching and standing graphics.
		rend = gameObject.renderer;
		
		
		if(isComputerControlled){
			
		}
				
	}
	
	// Update is called once per frame
	void Update () {
		
		crouchControl.UpdateCrouch ();
		
		// GetButtonDown is true only on the frame the key goes down, so holding the key toggles
		// once.
		if(isComputerControlled && Input.GetButtonDown("Crouch")){
			SwitchCrouch ();
		}	
	}
	void OnTouchDown(Touch touch){
		
		SwitchCrouch ();
		
	}
	void OnTouchHold(Touch touch){
		
	}
	void OnTouchUp(Touch touch){
		
	}
	
	void SwitchCrouch () {
		crouchControl.SwitchCrouch ();
		if(crouchControl.isCrouching){
			FPS_Events.ChangeCharacterMotor (crouchMotor);
		    // Zeroes the newly active motor's move input so it starts without a direction carried
		    // over from before the switch.
		    crouchMotor.inputMoveDirection = Vector3.zero;
			rend.material = crouchBtn.crouchingGraphic;
		}else{
			FPS_Events.ChangeCharacterMotor (previousMotor);
            previousMotor.inputMoveDirection = Vector3.zero;
			rend.material = crouchBtn.standingGraphic;
			
		}
	}	
	
	void OnChangeCharacterMotor(O_CharacterMotor motor){
		// If crouchMotor were stored here, standing up would switch back to crouchMotor instead of
		// the standing motor.
		if(motor != crouchMotor){
			previousMotor = motor;
		}
	}
	
	void OnEnable () {
		
		FPS_Input.AddButton (btnInfo);
		FPS_Events.OnChangeCharacterMotor += OnChangeCharacterMotor;
	}
	void OnDisable () {
		
		FPS_Input.RemoveButton (btnInfo);
		FPS_Events.OnChangeCharacterMotor -= OnChangeCharacterMotor;
		
	}
	
	
}
