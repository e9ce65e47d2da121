using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Touch router: each frame's touches go to the on-screen buttons registered while enabled. A touch
/// that begins on a free button's collider takes that button until the finger lifts.
/// </summary>
public class FPS_Input : MonoBehaviour {
	
	public delegate void TouchEvent (Touch touch);
	
	[System.Serializable]
	public class Button {
		
		/// <summary>
		/// The camera that sees the button; touches are cast from it onto colBtn.
		/// </summary>
		public Camera guiCam;
		public Collider colBtn;
		/// <summary>
		/// 1111 while no finger holds the button.
		/// </summary>
		[HideInInspector]
		public int fingerId = 1111;
		public TouchEvent OnTouchDown;
		public TouchEvent OnTouchHold;
		public TouchEvent OnTouchUp;
		
	}
	
	static List<Button> buttons = new List<Button>();
	
	public static void AddButton (Button btn) {
		
		if(!buttons.Contains (btn)){
			buttons.Add (btn);
		}
	}
	public static void RemoveButton (Button btn) {
		
		buttons.Remove (btn);
	}
	
	void Update () {
		
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				TouchDown (touch);
			}else{
				foreach(Button btn in buttons.ToArray ()){
					if(btn.fingerId != touch.fingerId){
						continue;
					}
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						btn.OnTouchUp (touch);
						btn.fingerId = 1111;
					}else{
						btn.OnTouchHold (touch);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The nearest free button under the new finger takes it; a touch off every button reaches none.
	/// </summary>
	void TouchDown (Touch touch) {
		
		Button nearest = null;
		float nearestDistance = float.MaxValue;
		foreach(Button btn in buttons){
			RaycastHit hit;
			if(btn.fingerId == 1111 && btn.colBtn != null && btn.guiCam != null &&
			   btn.colBtn.Raycast (btn.guiCam.ScreenPointToRay (touch.position), out hit, float.MaxValue) &&
			   hit.distance < nearestDistance){
				nearest = btn;
				nearestDistance = hit.distance;
			}
		}
		if(nearest != null){
			nearest.fingerId = touch.fingerId;
			nearest.OnTouchDown (touch);
		}
	}
}
