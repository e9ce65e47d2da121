using UnityEngine;

/// <summary>
/// The input one way of moving takes; the agent moves by whichever motor is active.
/// </summary>
[System.Serializable]
public class O_CharacterMotor {
	
	[System.Serializable]
	public class CharacterMotorMovement {
		public float maxForwardSpeed = 10;
	}
	
	public Vector3 inputMoveDirection;
	public bool inputJump;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}
