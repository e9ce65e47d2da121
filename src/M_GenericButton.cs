/*
 * Base class for on-screen buttons, keeping each button's references and state in ButtonInfo.
 * Awake marks the button disabled when agent or collider is missing. Touch, keyboard and mouse
 * hooks are empty virtuals for subclasses. Enable/disable and desktop/mobile switching toggle the
 * renderer. SetButtonInfoVariables, run from Reset or the context menu, fills in agent, collider
 * and renderer.
 */
using UnityEngine;

public class M_GenericButton : MonoBehaviour {
	
	O_GeneralInfo info;
	
	[System.Serializable]
	public class ButtonInfo {
		
		public Collider colBtn;
		public M_GenericAgent agent;
		[HideInInspector]
		public bool isComputerControlled;
		public string buttonName;
		public MeshRenderer meshRend;
		[HideInInspector]
		public int fingerId = 1111;
		public bool isEnabled = true;
		
	}
	
	public ButtonInfo btnInfo = new ButtonInfo();
	
	public virtual void Reset () {
		
		SetButtonInfoVariables ();
	
	}
	// Use this for initialization
	public virtual void Awake () {

		info = new O_GeneralInfo (this);
	
		// Either missing field only clears the isEnabled flag and logs a message; the renderer
		// stays visible.
		if(btnInfo.agent == null || btnInfo.colBtn == null){
			btnInfo.isEnabled = false;
			Debug.Log ("Button Disabled Because of Invalid Fields: " + info.obj.name);
		}
		
		
	
	}
	
	public virtual void OnTouchDown (Touch touch) {
		
	}
	public virtual void OnTouchHold (Touch touch) {
		
	}
	public virtual void OnTouchUp (Touch touch) {
		
	}
	public virtual void DownInformation (Touch touch)
	{
		
	} 
	public virtual void HoldInformation (Touch touch)
	{
		
	}
	public virtual void UpInformation (Touch touch)
	{
		
	}
	public virtual void DisableBtn ()
	{
		btnInfo.isEnabled = false;
		// Expects meshRend to be assigned, whereas the control-mode switches below skip a null
		// renderer.
		btnInfo.meshRend.enabled = false;
		
	}
	public virtual void EnableBtn ()
	{
		btnInfo.isEnabled = true;
		btnInfo.meshRend.enabled = true;
		
	}
	
	public virtual void OnKeyboardDown () {
		
	}
	public virtual void OnKeyboardHold () {
		
	}
	public virtual void OnKeyboardUp () {
		
	}
	public virtual void KeyboardDownInfo (string buttonName)
	{
		
	}
	public virtual void KeyboardHoldInfo (string buttonName)
	{
		
	}
	public virtual void KeyboardUpInfo (string buttonName)
	{
		
	}
	
	public virtual void MouseMoveInfo (Vector3 mouseMovement)
	{
		
	}
	public virtual void MouseClickDown (int mouseClick)
	{
		
	}
	public virtual void MouseClickHold (int mouseClick)
	{
		
	}
	public virtual void MouseClickUp (int mouseClick)
	{
		
	}
		
	public virtual void SwitchToComputerControlled ()
	{
		btnInfo.isComputerControlled = true;
		// Desktop mode hides the on-screen graphic, and mobile mode shows it again.
		if(btnInfo.meshRend != null){
		    btnInfo.meshRend.enabled = false;
		}
	}
	public virtual void SwitchToMobileControlled ()
	{
		btnInfo.isComputerControlled = false;
		if(btnInfo.meshRend != null){
		   btnInfo.meshRend.enabled = true;
		}
		}
	
	[ContextMenu ("Set Button Info Variables")]
	public void SetButtonInfoVariables () {
		
		// Looks only on the hierarchy root object, not on this object or its intermediate parents.
		btnInfo.agent = transform.root.GetComponent<M_GenericAgent>();
		// Adds a BoxCollider when there is none, so colBtn is filled in either way.
		if(collider == null){
			gameObject.AddComponent<BoxCollider>();
		}
		btnInfo.colBtn = collider;
		btnInfo.meshRend = gameObject.GetComponent<MeshRenderer>();
		
	}
	
}
