using UnityEngine;

/// <summary>
/// Crouch state; while it changes, the view moves down to crouchHeight or back to where it stood.
/// </summary>
[System.Serializable]
public class O_CrouchControl {
	
	public bool isCrouching;
	public Transform view;
	public float crouchHeight = 0.5f;
	public float crouchSpeed = 2;
	
	float standHeight;
	bool moving;
	
	public void SwitchCrouch () {
		
		if(!isCrouching && !moving && view != null){
			standHeight = view.localPosition.y;
		}
		isCrouching = !isCrouching;
		moving = true;
	}
	
	public void UpdateCrouch () {
		
		if(!moving || view == null){
			return;
		}
		Vector3 pos = view.localPosition;
		float target = isCrouching ? crouchHeight : standHeight;
		pos.y = Mathf.MoveTowards (pos.y, target, crouchSpeed * Time.deltaTime);
		view.localPosition = pos;
		moving = pos.y != target;
	}
}
