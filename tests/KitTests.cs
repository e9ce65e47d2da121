/*
 * Builds the touch-control kit into a bare scene and drives it frame by frame with scripted
 * touches, axes and keys, checking what each button does to the agent, its motors, the cameras and
 * the level weapons. Rig comes first and fills the shared fields that Btn, DPad, Crouch and Weapon
 * build on. Those helpers run before Go, which activates both roots and steps the first frame. At
 * and Engine.Run then advance time, and movement is checked by the displacement Second measures
 * over one second.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The touch-control kit as a level joins it: the player "FPS Player Mobile" with its agent, main
/// camera and weapons, and a GUI rig 100 units below whose camera sees the buttons and whose
/// FPS_Input routes the touches. Each button covers about 40 px around its screen point.
/// </summary>
public class KitTests : Scene
{
	/// <summary>
	/// Screen points of the buttons: the D-pad and look pad share a row, crouch and jump sit on the
	/// low row, and fire and sprint take the middle column.
	/// </summary>
	const float padX = 150, midX = 400, lookX = 650, row = 240, low = 80, switchX = 700, switchY = 420;

	/// <summary>
	/// Set by Rig for each test; xUnit builds a new instance per test, so these fields carry
	/// nothing over between tests.
	/// </summary>
	GameObject player, gui, crosshair, crosshairSmall, gunCamera;
	Camera main, guiCam;
	M_Agent_Regular agent;
	Btn_SwitchWeapon switcher;

	void Rig (bool desktop = false)
	{
		// On desktop the buttons read axes and keys instead of touches, which is how the desktop
		// tests drive them.
		if (desktop)
			Application.platform = RuntimePlatform.WindowsPlayer;
		// Static, so it is set here for every test; the look tests rely on small view's 0.05
		// divider, and K2 switches it off mid-test.
		ZoomSniper.smallView = true;
		player = Obj ("FPS Player Mobile", "Player");
		agent = player.AddComponent<M_Agent_Regular> ();
		main = Child (player, "Main Camera", new Vector3 (0, 1, 0)).AddComponent<Camera> ();
		main.tag = "MainCamera";
		gui = Obj ("GUI");
		gui.transform.position = new Vector3 (0, -100, 0);
		guiCam = gui.AddComponent<Camera> ();
		gui.AddComponent<FPS_Input> ();
		// The switch button is part of every rig because it holds the crosshairs and gun camera
		// that K7 toggles.
		switcher = Btn<Btn_SwitchWeapon> (switchX, switchY);
		switcher.crosshairTexture = crosshair = Child (gui, "Crosshair", Vector3.zero);
		switcher.crosshairTextureSmall = crosshairSmall = Child (gui, "Crosshair small", Vector3.zero);
		switcher.gunCamera = gunCamera = Child (player, "Gun Camera", Vector3.zero);
		// Only the large crosshair starts hidden, the unzoomed state that K7's second tap returns
		// to.
		crosshair.SetActive (false);
	}

	/// <summary>The scene loads and runs its first frame (Start).</summary>
	void Go ()
	{
		// Activated only after every button and weapon is attached, so they all start together in
		// the one frame stepped here.
		player.SetActive (true);
		gui.SetActive (true);
		Engine.Step ();
	}

	static GameObject Child (GameObject parent, string name, Vector3 local)
	{
		var g = new GameObject (name);
		// The parent is set before localPosition, so the offset is relative to the parent.
		g.transform.parent = parent.transform;
		g.transform.localPosition = local;
		return g;
	}

	/// <summary>A kit button seen by the GUI camera at the screen point, depth units away.</summary>
	T Btn<T> (float x, float y, float depth = 10) where T : MonoBehaviour
	{
		GameObject g = Child (gui, typeof (T).Name, Vector3.zero);
		// The depth sets the distance from the GUI camera; K8 puts one button at 5 in front of
		// another at 10 on the same screen point.
		g.transform.position = guiCam.ScreenToWorldPoint (new Vector3 (x, y, depth));
		g.transform.localScale = new Vector3 (2, 2, 1);
		T b = g.AddComponent<T> ();
		// btnInfo is read by field name so one helper serves every button type; its camera and
		// collider are what the router uses to find the touched button.
		var info = (FPS_Input.Button)typeof (T).GetField ("btnInfo").GetValue (b);
		info.guiCam = guiCam;
		info.colBtn = g.AddComponent<BoxCollider> ();
		return b;
	}

	Btn_DPad DPad ()
	{
		Btn_DPad pad = Btn<Btn_DPad> (padX, row);
		// With a 100 px radius, offsets of 50 and 100 px read as 0.5 and 1, and 300 px clamps to
		// 1, as K1 checks.
		pad.dPadBtn.radiusForDPad = 100;
		GameObject knob = Child (gui, "Knob", Vector3.zero);
		// Hidden until a touch begins on the pad; K1 checks that it shows on Began and hides on
		// Ended.
		knob.SetActive (false);
		pad.dPadBtn.joystickGraphic = knob.transform;
		return pad;
	}

	Btn_Crouch Crouch ()
	{
		Btn_Crouch c = Btn<Btn_Crouch> (padX, low);
		// A renderer, so the crouching and standing materials can be seen swapping.
		c.gameObject.AddComponent<MeshRenderer> ();
		c.crouchBtn.crouchingGraphic = new Material ("crouching");
		c.crouchBtn.standingGraphic = new Material ("standing");
		// Speed 2 against the standing speed of 10 lets K5 tell from the distance which motor
		// moved the agent.
		c.crouchMotor.movement.maxForwardSpeed = 2;
		// The view is the main camera, whose local height K5 checks at 0.5 crouched and 1
		// standing.
		c.crouchControl.view = main.transform;
		return c;
	}

	/// <summary>A level weapon (SniperMan10 with its M_Weapon) on the main camera; its own fire
	/// texture is a corner pixel, away from the buttons.</summary>
	SniperMan10 Weapon (string name)
	{
		GameObject g = Child (main.gameObject, name, Vector3.zero);
		// The audio source is where Shots counts the fire sound.
		g.AddComponent<AudioSource> ();
		g.AddComponent<M_Weapon> ();
		SniperMan10 s = g.AddComponent<SniperMan10> ();
		s.soundFire = new AudioClip ("shot");
		s.fire = Gui ("fire " + name, 0, 0, 1, 1);
		s.weaponAnim = new GameObject ("anim " + name);
		s.weaponAnim.AddComponent<Animation> ();
		s.spark = new GameObject ("spark " + name);
		// An empty enemy list, so these shots have no targets.
		s.enemy = new GameObject[0];
		return s;
	}

	static int Shots (SniperMan10 s)
	{
		// Each shot plays soundFire once, so the count of one-shot plays is the number of shots.
		return s.audio.OneShots.Count;
	}

	/// <summary>One frame with these touches.</summary>
	static void At (params Touch[] touches)
	{
		// The touches are set before the step, so the buttons read them in this frame.
		Input.SetTouches (touches);
		Engine.Step ();
	}

	static void At (TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
	{
		// Finger 0; dx and dy are the touch's movement this frame, which the look and fire pads
		// turn by.
		At (Finger (phase, x, y, 0, dx, dy));
	}

	float Yaw ()
	{
		// Euler y lies in 0..360, so the tests only turn right, where 4 degrees reads as 4.
		return agent.transform.eulerAngles.y;
	}

	static void Near (Vector3 want, Vector3 got)
	{
		// Within 1e-3, since distances summed over many frames are not exact.
		Assert.True (Vector3.Distance (want, got) < 1e-3f, want + " expected, got " + got);
	}

	/// <summary>How far the agent goes in a second of frames.</summary>
	Vector3 Second ()
	{
		Vector3 p = agent.transform.position;
		// Steps one second of frames; at speed 10 with input (0.5, 0, 1), the agent goes (5, 0,
		// 10).
		Engine.Run (1);
		return agent.transform.position - p;
	}

	[Fact]
	public void K1_dpad_drag_moves_the_agent_and_the_knob_follows_the_finger ()
	{
		Rig ();
		Transform knob = DPad ().dPadBtn.joystickGraphic;
		Go ();
		// Began on the pad's centre claims the pad and shows the knob.
		At (TouchPhase.Began, padX, row);
		Assert.True (knob.gameObject.activeSelf);
		At (TouchPhase.Moved, padX + 300, row - 300);
		// 300 px right and 300 px down clamp to 1 and -1; screen y maps to world z.
		Assert.Equal (new Vector3 (1, 0, -1), agent.motor.inputMoveDirection);
		At (TouchPhase.Moved, padX + 50, row + 100);
		Assert.Equal (new Vector3 (0.5f, 0, 1), agent.motor.inputMoveDirection);
		// The knob sits at the finger's screen point, 50 units in front of the GUI camera.
		Assert.Equal (guiCam.ScreenToWorldPoint (new Vector3 (padX + 50, row + 100, 50)), knob.position);
		Near (new Vector3 (5, 0, 10), Second ());
		At (TouchPhase.Ended, padX + 50, row + 100);
		// Lifting the finger zeroes the input and hides the knob.
		Assert.Equal (Vector3.zero, agent.motor.inputMoveDirection);
		Assert.False (knob.gameObject.activeSelf);
		Near (Vector3.zero, Second ());
		NoErrors ();
	}

	[Fact]
	public void K1_desktop_axes_move_the_agent ()
	{
		Rig (desktop: true);
		DPad ();
		Go ();
		Input.SetAxis ("Horizontal", -0.5f);
		Input.SetAxis ("Vertical", 1);
		// One step lets the pad read the axes before Second measures (-0.5, 1) at speed 10.
		Engine.Step ();
		Near (new Vector3 (-5, 0, 10), Second ());
		Input.SetAxis ("Horizontal", 0);
		Input.SetAxis ("Vertical", 0);
		Engine.Step ();
		Near (Vector3.zero, Second ());
		NoErrors ();
	}

	[Fact]
	public void K1_rule_a_finger_keeps_its_button_until_it_lifts ()
	{
		Rig ();
		DPad ();
		Btn<Btn_RotatePlayer> (lookX, row);
		Go ();
		At (TouchPhase.Began, padX, row);
		// Finger 1 begins on the held pad and reaches nothing; finger 0 drags over the free look pad.
		At (Finger (TouchPhase.Moved, lookX, row, 0, 10, 0), Finger (TouchPhase.Began, padX, row, 1));
		// Finger 0 still drives the pad although it is over the look pad: 500 px right clamps to
		// 1, and yaw stays 0.
		Assert.Equal (new Vector3 (1, 0, 0), agent.motor.inputMoveDirection);
		Assert.Equal (0f, Yaw (), 3);
		At (Finger (TouchPhase.Ended, padX, row, 1), Finger (TouchPhase.Moved, padX + 50, row, 0));
		// Back within range, 50 px reads as 0.5.
		Assert.Equal (new Vector3 (0.5f, 0, 0), agent.motor.inputMoveDirection);
		// Once lifted, the finger is free for another button.
		At (TouchPhase.Ended, padX + 50, row);
		Assert.Equal (Vector3.zero, agent.motor.inputMoveDirection);
		At (TouchPhase.Began, lookX, row);
		// The freed finger now turns the view, 4 degrees for 10 px.
		At (TouchPhase.Moved, lookX, row, 10, 0);
		Assert.Equal (4f, Yaw (), 3);
		NoErrors ();
	}

	[Fact]
	public void K1_rule_a_touch_that_begins_off_every_button_reaches_none ()
	{
		Rig ();
		Transform knob = DPad ().dPadBtn.joystickGraphic;
		// A button whose collider is unset is off the screen for the router.
		Btn<Btn_Jump> (midX, switchY).btnInfo.colBtn = null;
		Go ();
		// The touch begins where only the colliderless jump button sits, so dragging onto the pad
		// afterwards moves nothing.
		At (TouchPhase.Began, midX, switchY);
		At (TouchPhase.Moved, padX, row);
		At (TouchPhase.Moved, padX + 50, row + 50);
		Assert.Equal (Vector3.zero, agent.motor.inputMoveDirection);
		Assert.False (agent.motor.inputJump);
		Assert.False (knob.gameObject.activeSelf);
		At (TouchPhase.Ended, padX, row);
		Near (Vector3.zero, Second ());
		NoErrors ();
	}

	[Fact]
	public void K2_look_drag_turns_the_agent_faster_in_small_view_and_release_sends_zero ()
	{
		Rig ();
		Btn<Btn_RotatePlayer> (lookX, row);
		Go ();
		At (TouchPhase.Began, lookX, row);
		// 800x480: divider 0.05 in small view, so 10 px in a 0.02 s frame turn 4 degrees.
		At (TouchPhase.Moved, lookX + 10, row + 5, 10, 5);
		Assert.Equal (4f, Yaw (), 3);
		// 5 px up pitches 2 degrees, which eulerAngles shows as 358.
		Assert.Equal (358f, agent.transform.eulerAngles.x, 3);
		ZoomSniper.smallView = false;
		// Out of small view, the same 10 px turns 2.5 degrees, taking yaw from 4 to 6.5.
		At (TouchPhase.Moved, lookX + 20, row + 5, 10, 0);
		Assert.Equal (6.5f, Yaw (), 3);
		// Canceled ends the drag without turning, despite its delta.
		At (TouchPhase.Canceled, lookX + 30, row + 5, 10, 0);
		Assert.Equal (6.5f, Yaw (), 3);
		NoErrors ();
	}

	[Fact]
	public void K2_desktop_mouse_axes_times_the_sensitivities_turn_the_agent ()
	{
		Rig (desktop: true);
		Btn<Btn_RotatePlayer> (lookX, row);
		Go ();
		Input.SetAxis ("Mouse X", 0.2f);
		Input.SetAxis ("Mouse Y", 0.1f);
		Engine.Step ();
		// Axis values of 0.2 and 0.1 give 3 degrees of yaw and 1.5 of pitch (358.5), a factor of
		// 15 on each axis.
		Assert.Equal (3f, Yaw (), 3);
		Assert.Equal (358.5f, agent.transform.eulerAngles.x, 3);
		Input.SetAxis ("Mouse X", 0);
		Input.SetAxis ("Mouse Y", 0);
		// Zero axes leave the yaw where it was.
		Engine.Run (0.5f);
		Assert.Equal (3f, Yaw (), 3);
		NoErrors ();
	}

	[Fact]
	public void K3_fire_touch_shoots_the_current_weapon_and_a_hold_drag_turns_the_view ()
	{
		Rig ();
		Btn<Btn_Fire> (midX, row);
		SniperMan10 a = Weapon ("Sniper_10"), b = Weapon ("Sniper_B");
		Go ();
		At (TouchPhase.Began, midX, row);
		// Began fires the current weapon at once.
		Assert.Equal (1, Shots (a));
		for (int i = 0; i < 10; i++)
			At (TouchPhase.Moved, midX, row, 10, 0);
		// At most one shot per fireRate (0.1 s); each 10 px drag / 2.5 turns 4 degrees.
		Assert.Equal (2, Shots (a));
		// Ten drags of 10 px at 4 degrees each give 40.
		Assert.Equal (40f, Yaw (), 3);
		At (TouchPhase.Ended, midX, row);
		Engine.Run (0.5f);
		Assert.Equal (2, Shots (a));
		// Only the current weapon fires; the second one never does.
		Assert.Equal (0, Shots (b));
		NoErrors ();
	}

	[Fact]
	public void K3_desktop_fire_key_shoots_the_current_weapon_while_held ()
	{
		Rig (desktop: true);
		Btn<Btn_Fire> (midX, row);
		SniperMan10 a = Weapon ("Sniper_10"), b = Weapon ("Sniper_B");
		Go ();
		// The level scripts read Fire themselves; switched off, only the kit fires them.
		a.enabled = b.enabled = false;
		Input.SetKey ("Fire", true);
		Engine.Run (0.5f);
		// Held for 0.5 s at one shot per 0.1 s gives 5 shots, and none come after release.
		Assert.Equal (5, Shots (a));
		Input.SetKey ("Fire", false);
		Engine.Run (0.5f);
		Assert.Equal (5, Shots (a));
		Assert.Equal (0, Shots (b));
		NoErrors ();
	}

	[Fact]
	public void K3_rule_with_no_weapon_the_shot_is_skipped_quietly ()
	{
		Rig (desktop: true);
		Btn<Btn_Fire> (midX, row);
		Go ();
		// Both the key path and the touch path try to fire with no weapon on the camera; NoErrors
		// is the check.
		Input.SetKey ("Fire", true);
		Engine.Run (0.1f);
		At (TouchPhase.Began, midX, row);
		At (TouchPhase.Moved, midX, row, 10, 0);
		At (TouchPhase.Ended, midX, row);
		NoErrors ();
	}

	[Fact]
	public void K4_jump_touch_sets_input_jump_while_held_and_the_agent_jumps ()
	{
		Rig ();
		Btn_Jump jump = Btn<Btn_Jump> (lookX, low);
		Go ();
		At (TouchPhase.Began, lookX, low);
		Assert.True (agent.motor.inputJump);
		// Holding for 0.2 s lifts the agent above 0.5.
		Engine.Run (0.2f);
		At (TouchPhase.Stationary, lookX, low);
		Assert.True (agent.motor.inputJump);
		Assert.True (agent.transform.position.y > 0.5f);
		At (TouchPhase.Ended, lookX, low);
		Assert.False (agent.motor.inputJump);
		Engine.Run (1);
		// After a second it is back on the ground at exactly 0.
		Assert.Equal (0f, agent.transform.position.y);
		At (TouchPhase.Began, lookX, low);
		// Disabling the held button clears inputJump without another frame.
		jump.enabled = false;
		Assert.False (agent.motor.inputJump);
		NoErrors ();
	}

	[Fact]
	public void K4_desktop_jump_key_sets_input_jump_while_held ()
	{
		Rig (desktop: true);
		Btn<Btn_Jump> (lookX, low);
		Go ();
		Input.SetKey ("Jump", true);
		Engine.Run (0.1f);
		Assert.True (agent.motor.inputJump);
		Assert.True (agent.transform.position.y > 0);
		Input.SetKey ("Jump", false);
		// One step after release clears it.
		Engine.Step ();
		Assert.False (agent.motor.inputJump);
		NoErrors ();
	}

	[Fact]
	public void K5_crouch_press_swaps_to_the_crouch_motor_and_back_with_the_materials ()
	{
		Rig ();
		DPad ();
		Btn_Crouch crouch = Crouch ();
		Renderer rend = crouch.renderer;
		Go ();
		// Input left on the crouch motor is cleared on crouching, so the crouch starts still.
		crouch.crouchMotor.inputMoveDirection = new Vector3 (0, 0, 1);
		Tap (padX, low);
		Assert.Equal ("crouching", rend.material.name);
		Assert.Equal (Vector3.zero, crouch.crouchMotor.inputMoveDirection);
		Near (Vector3.zero, Second ());
		// The view drops to 0.5 while crouched.
		Assert.Equal (0.5f, main.transform.localPosition.y);
		At (TouchPhase.Began, padX, row);
		At (TouchPhase.Moved, padX + 100, row);
		// While crouched, the pad drives the crouch motor: the agent's own motor stays zero, and
		// 100 px at speed 2 go (2, 0, 0).
		Assert.Equal (Vector3.zero, agent.motor.inputMoveDirection);
		Near (new Vector3 (2, 0, 0), Second ());
		At (TouchPhase.Ended, padX + 100, row);
		Tap (padX, low);
		Assert.Equal ("standing", rend.material.name);
		Engine.Run (1);
		// Standing restores the view to 1 within a second.
		Assert.Equal (1f, main.transform.localPosition.y);
		At (TouchPhase.Began, padX, row);
		At (TouchPhase.Moved, padX + 100, row);
		Assert.Equal (new Vector3 (1, 0, 0), agent.motor.inputMoveDirection);
		// Standing again, the same drag goes 10 at the standing speed.
		Near (new Vector3 (10, 0, 0), Second ());
		NoErrors ();
	}

	[Fact]
	public void K5_rule_crouch_returns_to_the_motor_used_before ()
	{
		Rig (desktop: true);
		DPad ();
		Crouch ();
		Go ();
		var other = new O_CharacterMotor ();
		other.movement.maxForwardSpeed = 4;
		// Another way of moving took over before crouching; standing up goes back to it.
		FPS_Events.ChangeCharacterMotor (other);
		Input.SetAxis ("Horizontal", 1);
		// Crouching takes the axis from the other motor and moves 2 at crouch speed.
		Press ("Crouch");
		Near (new Vector3 (2, 0, 0), Second ());
		Press ("Crouch");
		// Standing hands the input back to the other motor, not the agent's own, and it moves at
		// its speed of 4.
		Assert.Equal (new Vector3 (1, 0, 0), other.inputMoveDirection);
		Assert.Equal (Vector3.zero, agent.motor.inputMoveDirection);
		Near (new Vector3 (4, 0, 0), Second ());
		NoErrors ();
	}

	[Fact]
	public void K6_sprint_touch_sets_the_sprint_speed_and_release_restores_the_awake_speed ()
	{
		Rig ();
		DPad ();
		Btn_Sprint sprint = Btn<Btn_Sprint> (midX, low);
		sprint.agent = agent;
		sprint.newSprintSpeed = 20;
		Go ();
		agent.motor.movement.maxForwardSpeed = 12;
		// Sprint is held on finger 1 and the pad on finger 0 in the same frame.
		At (Finger (TouchPhase.Began, midX, low, 1), Finger (TouchPhase.Began, padX, row));
		Assert.Equal (20f, agent.motor.movement.maxForwardSpeed);
		At (TouchPhase.Moved, padX, row + 100);
		Near (new Vector3 (0, 0, 20), Second ());
		At (Finger (TouchPhase.Ended, midX, low, 1));
		// Release restores the speed read when the agent woke, 10, not the 12 set after Go.
		Assert.Equal (10f, agent.motor.movement.maxForwardSpeed);
		Near (new Vector3 (0, 0, 10), Second ());
		NoErrors ();
	}

	[Fact]
	public void K7_desktop_switch_weapon_goes_to_the_next_and_ignores_switches_inside_timeBeforeTouchAgain ()
	{
		Rig (desktop: true);
		M_Weapon a = Weapon ("Sniper_10").GetComponent<M_Weapon> (), b = Weapon ("Sniper_B").GetComponent<M_Weapon> ();
		FPS_Weapons.ForceSwitchWeapon (1);
		Go ();
		Assert.Same (a, FPS_Weapons.GetCurrentWeapon ());
		// A second passes so the first press falls outside the wait.
		Engine.Run (1);
		Press ("Switch Weapon");
		Assert.Same (b, FPS_Weapons.GetCurrentWeapon ());
		Assert.Equal (1, switcher.switchBtn.WeaponIndex);
		Engine.Run (0.5f);
		// A press 0.5 s after a switch is ignored.
		Press ("Switch Weapon");
		Assert.Same (b, FPS_Weapons.GetCurrentWeapon ());
		Engine.Run (0.5f);
		// A press 1 s after the switch is accepted and wraps back to the first weapon, so the wait
		// is over 0.5 s and at most 1 s.
		Press ("Switch Weapon");
		Assert.Same (a, FPS_Weapons.GetCurrentWeapon ());
		Assert.Equal (0, switcher.switchBtn.WeaponIndex);
		NoErrors ();
	}

	[Fact]
	public void K7_switch_touch_toggles_the_zoom_view ()
	{
		Rig ();
		Go ();
		// The first tap zooms in: large crosshair, no gun camera, field of view 20; the second tap
		// undoes it back to 60.
		Tap (switchX, switchY);
		Assert.True (crosshair.activeSelf);
		Assert.False (crosshairSmall.activeSelf);
		Assert.False (gunCamera.activeSelf);
		Assert.Equal (20f, main.fieldOfView);
		Tap (switchX, switchY);
		Assert.False (crosshair.activeSelf);
		Assert.True (crosshairSmall.activeSelf);
		Assert.True (gunCamera.activeSelf);
		Assert.Equal (60f, main.fieldOfView);
		NoErrors ();
	}

	[Fact]
	public void K8_enter_vehicle_takes_touches_only_while_enabled ()
	{
		Rig ();
		// At depth 5 it is nearer the GUI camera than the jump button at 10.
		Btn_EnterVehicle car = Btn<Btn_EnterVehicle> (lookX, low, 5);
		Btn<Btn_Jump> (lookX, low);
		Go ();
		// In front of the jump button, the nearer one takes the finger.
		At (TouchPhase.Began, lookX, low);
		// It holds finger 0, and the jump button behind it gets nothing.
		Assert.Equal (0, car.btnInfo.fingerId);
		Assert.False (agent.motor.inputJump);
		At (TouchPhase.Ended, lookX, low);
		car.enabled = false;
		At (TouchPhase.Began, lookX, low);
		// Disabled, it holds no finger (1111) and the jump button takes the touch.
		Assert.Equal (1111, car.btnInfo.fingerId);
		Assert.True (agent.motor.inputJump);
		At (TouchPhase.Ended, lookX, low);
		car.enabled = true;
		At (TouchPhase.Began, lookX, low);
		// Enabled again, it takes the finger back from the jump button.
		Assert.Equal (0, car.btnInfo.fingerId);
		Assert.False (agent.motor.inputJump);
		NoErrors ();
	}

	[Fact]
	public void K9_generic_button_reset_fills_its_fields_and_the_switches_show_or_hide_the_mesh ()
	{
		Rig ();
		GameObject g = Child (player, "Blank", Vector3.zero), h = Child (player, "Generic", Vector3.zero);
		MeshRenderer mesh = g.AddComponent<MeshRenderer> (), hMesh = h.AddComponent<MeshRenderer> ();
		BoxCollider box = h.AddComponent<BoxCollider> ();
		Btn_BlankSheet blank = g.AddComponent<Btn_BlankSheet> ();
		M_GenericButton generic = h.AddComponent<M_GenericButton> ();
		// Reset is called by hand before Go; for blank it fills in the agent, a collider and the
		// mesh renderer.
		blank.Reset ();
		generic.Reset ();
		Go ();
		Assert.Same (agent, blank.btnInfo.agent);
		// Blank had no collider, so Reset added one.
		Assert.Same (g.GetComponent<BoxCollider> (), blank.btnInfo.colBtn);
		Assert.NotNull (blank.btnInfo.colBtn);
		Assert.Same (mesh, blank.btnInfo.meshRend);
		Assert.Same (box, generic.btnInfo.colBtn);
		// Generic already had a box, and Reset added no second collider.
		Assert.Single (h.transform.GetComponentsInChildren (typeof (Collider)));
		Assert.True (blank.btnInfo.isEnabled && generic.btnInfo.isEnabled);
		// Computer control hides the mesh; mobile control shows it again.
		blank.SwitchToComputerControlled ();
		Assert.True (blank.btnInfo.isComputerControlled);
		Assert.False (mesh.enabled);
		blank.SwitchToMobileControlled ();
		Assert.False (blank.btnInfo.isComputerControlled);
		Assert.True (mesh.enabled);
		// Disabling also hides the mesh, and enabling shows it.
		generic.DisableBtn ();
		Assert.False (generic.btnInfo.isEnabled || hMesh.enabled);
		generic.EnableBtn ();
		Assert.True (generic.btnInfo.isEnabled && hMesh.enabled);
		NoErrors ();
	}

	[Fact]
	public void K9_rule_a_button_without_agent_or_collider_is_disabled ()
	{
		Rig ();
		M_GenericButton noCollider = Child (player, "No collider", Vector3.zero).AddComponent<M_GenericButton> ();
		// With an agent but no collider, the button ends up disabled.
		noCollider.btnInfo.agent = agent;
		GameObject stray = Obj ("Stray");
		Btn_BlankSheet noAgent = stray.AddComponent<Btn_BlankSheet> ();
		// Outside the player, Reset finds no agent but still adds a collider.
		noAgent.Reset ();
		Go ();
		// Stray is activated here, after Go, since Go only activates the player and GUI roots.
		stray.SetActive (true);
		Assert.False (noCollider.btnInfo.isEnabled);
		Assert.NotNull (noAgent.btnInfo.colBtn);
		Assert.Null (noAgent.btnInfo.agent);
		Assert.False (noAgent.btnInfo.isEnabled);
		NoErrors ();
	}
}
