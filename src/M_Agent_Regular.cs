using UnityEngine;

/// <summary>
/// The player agent: moves by the active motor in its own facing, turns by the look input, and
/// jumps while the motor asks to.
/// </summary>
public class M_Agent_Regular : M_GenericAgent {
	
	public O_CharacterMotor motor = new O_CharacterMotor();
	public float jumpHeight = 1;
	public float jumpSpeed = 4;
	
	O_CharacterMotor activeMotor;
	Quaternion startRotation;
	float groundY;
	bool jumping;
	bool falling;
	
	void Awake () {
		
		activeMotor = motor;
		startRotation = transform.rotation;
	}
	
	/// <summary>
	/// Announces its motor so the buttons that follow motor changes know it.
	/// </summary>
	void Start () {
		
		FPS_Events.ChangeCharacterMotor (motor);
	}
	
	void Update () {
		
		// Only the facing about the vertical axis counts, so looking up or down does not lift the
		// agent off the ground.
		transform.position += Quaternion.Euler (0, transform.eulerAngles.y, 0) *
			(activeMotor.inputMoveDirection * activeMotor.movement.maxForwardSpeed * Time.deltaTime);
		
		if(!jumping && activeMotor.inputJump){
			jumping = true;
			groundY = transform.position.y;
		}
		if(jumping){
			Vector3 pos = transform.position;
			pos.y = Mathf.MoveTowards (pos.y, falling ? groundY : groundY + jumpHeight, jumpSpeed * Time.deltaTime);
			transform.position = pos;
			if(pos.y == groundY + jumpHeight){
				falling = true;
			}else if(falling && pos.y == groundY){
				jumping = false;
				falling = false;
			}
		}
	}
	
	void OnChangeCharacterMotor (O_CharacterMotor newMotor) {
		
		activeMotor = newMotor;
	}
	
	void OnInputRotationVector (Vector3 rotation) {
		
		transform.rotation = Quaternion.Euler (0, rotation.x, 0) * transform.rotation * Quaternion.Euler (-rotation.y, 0, 0);
	}
	
	/// <summary>
	/// The levels send this at their start: the player faces as it did when the scene began.
	/// </summary>
	void stand_Rot () {
		
		transform.rotation = startRotation;
	}
	
	void OnEnable () {
		
		FPS_Events.OnChangeCharacterMotor += OnChangeCharacterMotor;
		FPS_Events.OnInputRotationVector += OnInputRotationVector;
	}
	void OnDisable () {
		
		FPS_Events.OnChangeCharacterMotor -= OnChangeCharacterMotor;
		FPS_Events.OnInputRotationVector -= OnInputRotationVector;
	}
}
