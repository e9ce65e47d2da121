using UnityEngine;

/// <summary>
/// Event hub between the buttons and the agent: which motor is active, and the movement and look
/// input that reaches it.
/// </summary>
public static class FPS_Events {
	
	public delegate void MotorEvent (O_CharacterMotor motor);
	public delegate void VectorEvent (Vector3 vector);
	
	public static event MotorEvent OnChangeCharacterMotor;
	public static event VectorEvent OnInputRotationVector;
	
	static O_CharacterMotor activeMotor;
	
	/// <summary>
	/// Makes the motor the active one and tells every listener.
	/// </summary>
	public static void ChangeCharacterMotor (O_CharacterMotor motor) {
		
		activeMotor = motor;
		if(OnChangeCharacterMotor != null){
			OnChangeCharacterMotor (motor);
		}
	}
	
	public static void InputMovementVector (Vector3 inputVector) {
		
		if(activeMotor != null){
			activeMotor.inputMoveDirection = inputVector;
		}
	}
	
	/// <summary>
	/// x turns about the vertical axis, y tilts the view.
	/// </summary>
	public static void InputRotationVector (Vector3 rotationVector) {
		
		if(OnInputRotationVector != null){
			OnInputRotationVector (rotationVector);
		}
	}
}
