/*
 * Template subclass of M_GenericButton that overrides every virtual hook. Its touch, keyboard and
 * mouse handlers do nothing. Reset, Awake and the two control-mode switches forward to the base
 * class, so field lookup, field validation and renderer toggling still run.
 */
using UnityEngine;

public class Btn_BlankSheet : M_GenericButton {
	
	public override void Reset ()
	{
		base.Reset ();
	}
	// Use this for initialization
	public override void Awake () {
		
		// Needed so the base class creates its info object and marks the button disabled when
		// agent or collider is unassigned.
		base.Awake();		
	}
	
	public override void OnTouchDown (Touch touch) {
		
	}
	public override void OnTouchHold (Touch touch) {
		
	}
	public override void OnTouchUp (Touch touch) {
		
	}
	public override void DownInformation (Touch touch)
	{
		
	} 
	public override void HoldInformation (Touch touch)
	{
		
	}
	public override void UpInformation (Touch touch)
	{
		
	}
	/// <summary>
	/// Empty override: unlike the base class, disabling leaves btnInfo.isEnabled and the mesh
	/// renderer unchanged, and EnableBtn below does the same.
	/// </summary>
	public override void DisableBtn ()
	{
		
	}
	public override void EnableBtn ()
	{
		
	}
	
	public override void OnKeyboardDown () {
		
	}
	public override void OnKeyboardHold () {
		
	}
	public override void OnKeyboardUp () {
		
	}
	public override void KeyboardDownInfo (string buttonName)
	{
		
	}
	public override void KeyboardHoldInfo (string buttonName)
	{
		
	}
	public override void KeyboardUpInfo (string buttonName)
	{
		
	}
	
	public override void MouseMoveInfo (Vector3 mouseMovement)
	{
		
	}
	public override void MouseClickDown (int mouseClick)
	{
		
	}
	public override void MouseClickHold (int mouseClick)
	{
		
	}
	public override void MouseClickUp (int mouseClick)
	{
		
	}
		
	public override void SwitchToComputerControlled ()
	{
		base.SwitchToComputerControlled ();
	}
	public override void SwitchToMobileControlled ()
	{
		
		base.SwitchToMobileControlled ();
		
		}
}
