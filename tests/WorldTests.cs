/*
 * Builds small levels of enemies, cars, walls, blasts, a rifle and a missile through factory
 * helpers, runs frames and checks positions, turns, animations, kill counters and PlayerPrefs.
 * Each factory builds its object inactive, adds components and fills fields, and only then
 * activates it, so the scripts wake with their fields already set. Angle, Faces, LargestStep,
 * Drive and Near turn the resulting transforms into degrees and distances for the assertions.
 * Because Scene resets the engine around each test, a test sets only the level and the static
 * counters it reads.
 */
using System;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	/// <summary>
	/// A bare object used as a patrol point or an effect spot: placed at the point and turned by
	/// yaw degrees about the y axis.
	/// </summary>
	static GameObject Spot (Vector3 at, float yaw = 0)
	{
		var g = new GameObject ("Spot");
		g.transform.position = at;
		g.transform.rotation = Quaternion.Euler (0, yaw, 0);
		return g;
	}

	/// <summary>
	/// Tagged "Player" and placed at (0, 0, 20); the facing checks in the enemy tests measure
	/// against this position.
	/// </summary>
	static Transform Player ()
	{
		GameObject g = Spot (new Vector3 (0, 0, 20));
		g.tag = "Player";
		return g.transform;
	}

	/// <summary>An enemy as a level holds it: model animation, body, collider, voice, the script
	/// with its patrol points (here where it stands) and, as the Inspector does, ME.</summary>
	static T Foe<T> (string name, Vector3 at, string tag = "Untagged") where T : MonoBehaviour
	{
		// Built inactive so the enemy script does not wake until its patrol points and ME are set.
		GameObject g = Obj (name, tag);
		g.transform.position = at;
		g.AddComponent<Animation> ();
		g.AddComponent<Rigidbody> ();
		g.AddComponent<BoxCollider> ();
		g.AddComponent<AudioSource> ();
		T e = g.AddComponent<T> ();
		// GetField finds only public fields, so point1, point2 and ME are filled only on enemy
		// types that declare them. Each patrol point is a new Spot at the enemy's own position, so
		// a test that needs the enemy to move replaces them afterwards.
		foreach (string field in new[] { "point1", "point2" })
			if (typeof (T).GetField (field) != null)
				typeof (T).GetField (field).SetValue (e, Spot (at));
		if (typeof (T).GetField ("ME") != null)
			typeof (T).GetField ("ME").SetValue (e, g.transform);
		g.SetActive (true);
		return e;
	}

	/// <summary>
	/// An active object with a collider, used as the other side of Engine.Collide or
	/// Engine.Trigger; the tag is usually what the test varies.
	/// </summary>
	static GameObject Thing (string name, string tag = "Untagged")
	{
		GameObject g = Obj (name, tag);
		g.AddComponent<BoxCollider> ();
		g.SetActive (true);
		return g;
	}

	/// <summary>
	/// Tagged "Vehicle" and left at the origin with no rotation, so Drive reports its speed along
	/// the car's own starting heading.
	/// </summary>
	static T Vehicle<T> () where T : MonoBehaviour
	{
		GameObject g = Obj ("Car", "Vehicle");
		g.AddComponent<BoxCollider> ();
		T c = g.AddComponent<T> ();
		g.SetActive (true);
		return c;
	}

	static CollisionWall Wall ()
	{
		GameObject g = Obj ("Wall", "Wall");
		g.AddComponent<BoxCollider> ();
		CollisionWall w = g.AddComponent<CollisionWall> ();
		// The G18 test expects clones of these two assets ("Taxi(Clone)", "Bus 1(Clone)") after an
		// object hits the wall.
		w.car = Engine.Asset ("Taxi");
		w.car1 = Engine.Asset ("Bus 1");
		g.SetActive (true);
		return w;
	}

	/// <summary>
	/// Radius 30 decides which enemies the blast reaches: the G19 test puts one enemy 5 away and
	/// one 40 away. The spot is one unit above the blast, where the Fire clone is expected.
	/// </summary>
	static Explosion_Effect Blast (Vector3 at, params GameObject[] enemies)
	{
		GameObject g = Obj ("OilBarrels");
		g.transform.position = at;
		Explosion_Effect x = g.AddComponent<Explosion_Effect> ();
		x.power = 10;
		x.radius = 30;
		x.particals_system = Engine.Asset ("Fire").transform;
		x.spot = Spot (at + Vector3.up).transform;
		x.enemy = enemies;
		g.SetActive (true);
		return x;
	}

	/// <summary>
	/// Tagged "MainCamera" with no rotation, so until a test turns it, it looks along +z from
	/// wherever it stands.
	/// </summary>
	static GameObject Eye ()
	{
		GameObject g = Obj ("Camera", "MainCamera");
		g.AddComponent<Camera> ();
		g.SetActive (true);
		return g;
	}

	/// <summary>The level-4 rifle in the player's hands, with what its Start and shot need.</summary>
	static SniperMan4 Gun ()
	{
		// The rifle is parented under a "Hands" object, and an object named "FPS Player Mobile" is
		// created next to it, so Start and the shot find what they need.
		new GameObject ("FPS Player Mobile");
		GameObject g = Obj ("Sniper_4");
		g.transform.parent = new GameObject ("Hands").transform;
		g.AddComponent<AudioSource> ();
		SniperMan4 s = g.AddComponent<SniperMan4> ();
		s.weaponAnim = new GameObject ("Rifle");
		s.weaponAnim.AddComponent<Animation> ();
		s.spark = Obj ("Spark");
		s.fire = Gui ("fire", 700, 20);
		s.countDownTime = new GameObject ("Clock").AddComponent<GUIText> ();
		s.timer = 60;
		s.enemy = new GameObject[0];
		g.SetActive (true);
		return s;
	}

	/// <summary>A camera at the origin looking along +z at the ground 30 ahead, a missile just
	/// below it, and enemies "enemy1".. at the given x on that ground.</summary>
	static missile Rocket (GameObject ground, params float[] enemyX)
	{
		// With the camera at the origin, the screen centre looks along +z, so its ray meets the
		// ground plane at z = 30 while the enemies stand 2 units in front of it at z = 28. Each
		// enemy's tag equals its name, so "enemy1" is both found and tagged as "enemy1".
		Eye ();
		ground.transform.position = new Vector3 (0, 0, 30);
		ground.transform.localScale = new Vector3 (100, 100, 1);
		for (int i = 0; i < enemyX.Length; i++)
			Foe<Enemy1> ("enemy" + (i + 1), new Vector3 (enemyX [i], 0, 28), "enemy" + (i + 1));
		GameObject g = Obj ("Rocket");
		g.transform.position = new Vector3 (0, -1, 0);
		missile m = g.AddComponent<missile> ();
		m.speed = 0.2f;
		m.explossion = Engine.Asset ("Blast");
		m.enemy = new GameObject[enemyX.Length];
		g.SetActive (true);
		return m;
	}

	/// <summary>
	/// Gives the angle in degrees between two rotations as 2·acos(|dot|). Taking the absolute value
	/// treats q and -q as the same rotation, and Min keeps rounding from pushing the dot product
	/// over 1, where Acos would return NaN. Example: identity against Euler(0, 90, 0) gives dot ≈
	/// 0.7071, acos = 45°, so the result is 90.
	/// </summary>
	static float Angle (Quaternion a, Quaternion b)
	{
		double d = Math.Abs (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
		return (float)(2 * Math.Acos (Math.Min (1, d)) * 180 / Math.PI);
	}

	/// <summary>
	/// True when t's rotation is within 1 degree of a look straight at the target's position, using
	/// the default up axis.
	/// </summary>
	static bool Faces (Transform t, Transform target)
	{
		return Angle (t.rotation, Quaternion.LookRotation (target.position - t.position)) < 1;
	}

	/// <summary>Runs the frames; the largest turn made in one frame, in degrees.</summary>
	static float LargestStep (Transform t, float seconds)
	{
		// The loop counts 0.02 per frame, so one second is 50 frames. The 1e-4 margin stops
		// accumulated float error (s reaching 0.99999 instead of 1) from adding a 51st frame.
		float most = 0;
		for (float s = 0; s < seconds - 1e-4f; s += 0.02f) {
			Quaternion before = t.rotation;
			Engine.Step ();
			most = Math.Max (most, Angle (before, t.rotation));
		}
		return most;
	}

	/// <summary>How far the object goes in a second.</summary>
	static Vector3 Drive (Transform t)
	{
		// The displacement over one second of frames, so the result is the speed per second along
		// each axis.
		Vector3 from = t.position;
		Engine.Run (1);
		return t.position - from;
	}

	static void Near (Vector3 expected, Vector3 actual, float within = 0.05f)
	{
		// Uses straight-line distance, so the tolerance bounds all three axes together; the
		// message prints both vectors when it fails.
		Assert.True (Vector3.Distance (expected, actual) < within, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void G15_enemy_patrols_with_idle_pauses_turns_to_shoot_the_player_and_dies_once ()
	{
		// Sets the loaded level to 1 and clears that level's kill counter, because the kill is
		// expected to land in Sniper.killing1.
		Application.SetLoadedLevel ("counterStrike1", 1);
		Sniper.killing1 = 0;
		Transform player = Player ();
		Enemy1 e = Foe<Enemy1> ("Enemy1", Vector3.zero);
		// Patrol points 2 units either side of the enemy, each turned to face along its leg (yaw
		// 90 toward +x, yaw 270 toward -x).
		e.point1 = Spot (new Vector3 (2, 0, 0), 90);
		e.point2 = Spot (new Vector3 (-2, 0, 0), 270);
		e.rotationSpeed = 5;
		// A second enemy, which receives no message, checks that facing the player also holds for
		// the plain Enemy type.
		Enemy turret = Foe<Enemy> ("Turret", new Vector3 (10, 0, 0));
		turret.rotationSpeed = 5;
		Engine.Step ();
		Assert.True (e.animation.IsPlaying ("WalkForwardNoGun"));
		Assert.True (Angle (e.point1.transform.rotation, e.transform.rotation) < 0.1f);
		Engine.Run (3.7f);
		// After 3.7 s the enemy stands exactly on point1 and idles; 0.4 s later it has left again
		// toward point2, with x between 1.5 and 1.95.
		Assert.Equal (e.point1.transform.position, e.transform.position);
		Assert.True (e.animation.IsPlaying ("Idle1"));
		Engine.Run (0.4f);
		Assert.InRange (e.transform.position.x, 1.5f, 1.95f);
		Assert.True (e.animation.IsPlaying ("WalkForwardNoGun"));
		Assert.True (Angle (e.point2.transform.rotation, e.transform.rotation) < 0.1f);
		Vector3 stop = e.transform.position;
		// callRotate must freeze the enemy where it stands, start the shooting animation and turn
		// it to the player.
		e.SendMessage ("callRotate");
		Engine.Run (1);
		Assert.Equal (stop, e.transform.position);
		Assert.True (e.animation.IsPlaying ("ShootStraight"));
		Assert.True (Faces (e.transform, player));
		Assert.True (Faces (turret.transform, player));
		// Two hits one frame apart must produce a single death: the counter and the "killed" pref
		// both end at 1.
		e.SendMessage ("hitCount");
		Engine.Step ();
		e.SendMessage ("hitCount");
		Engine.Run (0.5f);
		Assert.True (e.animation.IsPlaying ("AimDeath"));
		Assert.Equal (WrapMode.ClampForever, e.animation.wrapMode);
		Assert.Equal (1, Sniper.killing1);
		Assert.Equal (1, PlayerPrefs.GetInt ("killed"));
		NoErrors ();
	}

	[Fact]
	public void G15_rule_the_kill_counts_for_the_loaded_level_only_and_only_once ()
	{
		Application.SetLoadedLevel ("counterStrike6", 6);
		Sniper.killing1 = 0;
		// killing6 starts at 2 to show that the kill adds one to the current level's counter, and
		// that the counters for levels 1 and 7 stay at 0.
		SniperMan6.killing6 = 2;
		SniperMan7.killing7 = 0;
		Player ();
		Enemy4 e = Foe<Enemy4> ("Enemy4", Vector3.zero);
		Engine.Step ();
		// Three rounds of hit plus alert in level 6 still add one kill, taking the counter from 2
		// to 3 and the "killed" pref to the same 3.
		for (int i = 0; i < 3; i++) {
			e.SendMessage ("hitCount");
			e.SendMessage ("callRotate");
			Engine.Run (0.1f);
		}
		Assert.True (e.animation.IsPlaying ("AimDeath"));
		Assert.Equal (3, SniperMan6.killing6);
		Assert.Equal (3, PlayerPrefs.GetInt ("killed"));
		Assert.Equal (0, Sniper.killing1);
		Assert.Equal (0, SniperMan7.killing7);
		NoErrors ();
	}

	[Fact]
	public void G15_rule_a_kill_before_any_alert_ends_the_patrol_and_the_death_pose_holds ()
	{
		Application.SetLoadedLevel ("counterStrike2", 2);
		Player ();
		Enemy3 e = Foe<Enemy3> ("Enemy3", Vector3.zero);
		e.point1 = Spot (new Vector3 (2, 0, 0), 90);
		e.point2 = Spot (new Vector3 (-2, 0, 0), 270);
		Enemy_On_Car gunner = Foe<Enemy_On_Car> ("Gunner", new Vector3 (0, 2, 0));
		// The enemy is hit mid-patrol with no callRotate first; it must stop on the frame it falls
		// and hold AimDeath with ClampForever.
		Engine.Run (0.5f);
		e.SendMessage ("hitCount");
		gunner.SendMessage ("hitCount");
		Engine.Step ();
		Vector3 fell = e.transform.position;
		Engine.Run (1);
		Assert.Equal (fell, e.transform.position);
		Assert.True (e.animation.IsPlaying ("AimDeath"));
		Assert.Equal (WrapMode.ClampForever, e.animation.wrapMode);
		Assert.True (gunner.animation.IsPlaying ("AimDeath"));
		Assert.Equal (WrapMode.ClampForever, gunner.animation.wrapMode);
		NoErrors ();
	}

	[Fact]
	public void G15_rule_enemy7_fires_while_it_aims_and_its_fire_stops_when_it_dies ()
	{
		Application.SetLoadedLevel ("counterStrike7", 7);
		Player ();
		Enemy7 e = Foe<Enemy7> ("Enemy7", Vector3.zero);
		EnemyFire fire = e.gameObject.AddComponent<EnemyFire> ();
		// The fire script starts disabled; the test expects it to be turned on only while the
		// enemy aims and off again once it dies.
		fire.enabled = false;
		fire.Bullet = Engine.Asset ("Shot");
		fire.fireSpot = e.gameObject;
		fire.fireSound = new AudioClip ("bang");
		Engine.Run (1);
		Assert.Null (GameObject.Find ("Shot(Clone)"));
		e.SendMessage ("callRotate");
		Engine.Run (1);
		Assert.True (fire.enabled);
		Assert.NotNull (GameObject.Find ("Shot(Clone)"));
		// About one second of aiming gives 2 or 3 one-shot sounds. After the hit the count must
		// not grow over 2 more seconds, so firing has stopped.
		int shots = e.audio.OneShots.Count;
		Assert.InRange (shots, 2, 3);
		e.SendMessage ("hitCount");
		Engine.Run (2);
		Assert.False (fire.enabled);
		Assert.Equal (shots, e.audio.OneShots.Count);
		Assert.True (e.animation.IsPlaying ("Take 001"));
		NoErrors ();
	}

	[Fact]
	public void G15_rule_enemy_play_health_bar_shrinks_on_each_lazer_hit_only ()
	{
		Player ();
		EnemyPlay e = Foe<EnemyPlay> ("Soldier", Vector3.zero);
		// Patrol points 5 units ahead of and behind the start; after one second the soldier is
		// near z = 1, so it walks at 1 unit per second toward p1.
		e.p1 = Spot (new Vector3 (0, 0, 5));
		e.p2 = Spot (new Vector3 (0, 0, -5));
		e.healthbar = Gui ("health", 10, 400);
		e.healthbar.transform.localScale = new Vector3 (0.3f, 0.05f, 1);
		Engine.Run (1);
		Assert.True (e.animation.IsPlaying ("Walk"));
		Near (new Vector3 (0, 0, 1), e.transform.position);
		GameObject lazer = Thing ("Lazer", "lazer");
		// Only the "lazer" tag counts: two lazer hits shrink the bar from 0.3 to 0.26 (0.02 each),
		// the rock changes nothing, and y keeps its 0.05.
		Engine.Collide (lazer, e.gameObject);
		Engine.Collide (lazer, e.gameObject);
		Engine.Collide (Thing ("Rock"), e.gameObject);
		Assert.Equal (0.26f, e.healthbar.transform.localScale.x, 4);
		Assert.Equal (0.05f, e.healthbar.transform.localScale.y, 4);
		e.SendMessage ("callRotate");
		Engine.Run (0.2f);
		Assert.True (e.animation.IsPlaying ("StandingFire"));
		NoErrors ();
	}

	[Fact]
	public void G15_rule_enemy_play_idles_3_s_at_a_point_walks_on_at_its_speed_and_stops_to_fire ()
	{
		Player ();
		// Starting 1 unit short of p1, the soldier arrives after 1 s and is still idling at 2 s.
		EnemyPlay e = Foe<EnemyPlay> ("Soldier", new Vector3 (0, 0, 4));
		e.p1 = Spot (new Vector3 (0, 0, 5));
		e.p2 = Spot (new Vector3 (0, 0, -5));
		Engine.Run (2);
		Assert.Equal (e.p1.transform.position, e.transform.position);
		Assert.True (e.animation.IsPlaying ("Idle"));
		// Hidden and shown again while idle, it patrols on.
		e.gameObject.SetActive (false);
		e.gameObject.SetActive (true);
		// The expected z ≈ 4 fits a 3 s idle counted again from reactivation at t = 2, ending at t
		// = 5, then 1 s of walking at 1 unit per second from z = 5 toward p2.
		Engine.Run (4);
		Assert.True (e.animation.IsPlaying ("Walk"));
		Near (new Vector3 (0, 0, 4), e.transform.position, 0.1f);
		e.SendMessage ("callRotate");
		Vector3 stop = e.transform.position;
		Engine.Run (3);
		Assert.Equal (stop, e.transform.position);
		NoErrors ();
	}

	[Fact]
	public void G17_car_drives_turns_a_quarter_through_a_trigger_zone_and_spawns_two_buses ()
	{
		CAR car = Vehicle<CAR> ();
		car.bus = Engine.Asset ("Bus");
		car.bus1 = Engine.Asset ("Bus 1");
		Engine.Step ();
		Quaternion start = car.transform.rotation;
		// The car drives 3 units per second along +z before it meets any zone.
		Near (new Vector3 (0, 0, 3), Drive (car.transform));
		GameObject zone = Thing ("Corner", "trigger");
		// While it is inside a "trigger" zone, no single frame turns it more than about 5°, and
		// after a second it has turned 40° in total.
		Engine.Trigger (car.gameObject, zone);
		Assert.InRange (LargestStep (car.transform, 1), 4.9f, 5.01f);
		Assert.Equal (40, Angle (start, car.transform.rotation), 1);
		// After it leaves the zone, half a second completes the quarter turn (90°). It then drives
		// 3 units per second along +x.
		Engine.Trigger (car.gameObject, zone, false);
		Engine.Run (0.5f);
		Assert.Equal (90, Angle (start, car.transform.rotation), 1);
		Assert.True (Angle (Quaternion.Euler (270, 270, 0), car.transform.rotation) < 0.1f);
		Near (new Vector3 (3, 0, 0), Drive (car.transform));
		// By then "Bus 1" has been spawned at a fixed point; "Bus" only appears within the next 2
		// seconds.
		GameObject bus1 = GameObject.Find ("Bus 1(Clone)");
		Assert.NotNull (bus1);
		Near (new Vector3 (120.5243f, 357.5039f, -433.2819f), bus1.transform.position, 0.001f);
		Assert.Null (GameObject.Find ("Bus(Clone)"));
		Engine.Run (2);
		Assert.NotNull (GameObject.Find ("Bus(Clone)"));
		Near (new Vector3 (173.893f, 357.5039f, -428.1666f), GameObject.Find ("Bus(Clone)").transform.position, 0.001f);
		NoErrors ();
	}

	[Fact]
	public void G17_rule_only_a_trigger_zone_turns_a_car_starting_0_4_s_after_entry ()
	{
		CAR2 car = Vehicle<CAR2> ();
		Engine.Step ();
		Quaternion start = car.transform.rotation;
		// CAR2 drives at 4 units per second.
		Near (new Vector3 (0, 0, 4), Drive (car.transform));
		GameObject wall = Thing ("Fence", "Wall");
		// Entering and leaving a "Wall"-tagged trigger must leave the heading unchanged.
		Engine.Trigger (car.gameObject, wall);
		Engine.Run (1);
		Engine.Trigger (car.gameObject, wall, false);
		Engine.Run (1);
		Assert.True (Angle (start, car.transform.rotation) < 0.01f);
		GameObject zone = Thing ("Corner", "trigger");
		Engine.Trigger (car.gameObject, zone);
		// No turn by 0.36 s after entering the zone, but 40° within the next 0.6 s: the turn
		// starts about 0.4 s after entry.
		Engine.Run (0.36f);
		Assert.True (Angle (start, car.transform.rotation) < 0.01f);
		Assert.InRange (LargestStep (car.transform, 0.6f), 4.9f, 5.01f);
		Assert.Equal (40, Angle (start, car.transform.rotation), 1);
		Engine.Trigger (car.gameObject, zone, false);
		Engine.Run (0.5f);
		Assert.Equal (90, Angle (start, car.transform.rotation), 1);
		Near (new Vector3 (4, 0, 0), Drive (car.transform));
		NoErrors ();
	}

	[Fact]
	public void G17_rule_car3_and_car4_stop_once_the_enemy_on_the_car_is_hit ()
	{
		Player ();
		CAR3 car3 = Vehicle<CAR3> ();
		CAR4 car4 = Vehicle<CAR4> ();
		Enemy_On_Car gunner = Foe<Enemy_On_Car> ("Gunner", new Vector3 (0, 2, 0));
		Engine.Step ();
		// Both cars drive 3 units per second along -z until the gunner is hit.
		Near (new Vector3 (0, 0, -3), Drive (car3.transform));
		Near (new Vector3 (0, 0, -3), Drive (car4.transform));
		Assert.False (Enemy_On_Car.hit_on_car);
		gunner.SendMessage ("hitCount");
		// Two frames after the hit the shared static flag is set, and from then on neither car
		// moves at all.
		Engine.Run (0.04f);
		Assert.True (Enemy_On_Car.hit_on_car);
		Assert.True (gunner.animation.IsPlaying ("AimDeath"));
		Assert.Equal (Vector3.zero, Drive (car3.transform));
		Assert.Equal (Vector3.zero, Drive (car4.transform));
		NoErrors ();
	}

	[Fact]
	public void G18_wall_removes_bullets_and_cars_and_respawns_the_vehicle_and_the_bus ()
	{
		CollisionWall wall = Wall ();
		Engine.Step ();
		// Five objects are removed for their tag; the last one is untagged and removed for its
		// name alone. The untagged rock, with an ordinary name, must survive.
		GameObject[] gone = {
			Thing ("Round", "Bullet"), Thing ("Laser", "EnemyBullet"), Thing ("Sedan", "Car"),
			Thing ("Jeep 9", "LastJeep"), Thing ("Truck", "Vehicle"), Thing ("Bus 1(Clone)")
		};
		GameObject rock = Thing ("Rock");
		foreach (GameObject g in gone)
			Engine.Collide (g, wall.gameObject);
		Engine.Collide (rock, wall.gameObject);
		Engine.Step ();
		foreach (GameObject g in gone)
			Assert.True (g == null, g.name);
		Assert.True (rock);
		// The wall then spawns a Taxi and a "Bus 1" at fixed points. The "Bus 1(Clone)" found here
		// is the new one, since the colliding one is gone.
		Near (new Vector3 (152.1045f, 357.7858f, -493.2505f), GameObject.Find ("Taxi(Clone)").transform.position, 0.001f);
		Near (new Vector3 (143.9257f, 357.7858f, -525.863f), GameObject.Find ("Bus 1(Clone)").transform.position, 0.001f);
		Assert.False (CollisionWall.missHit);
		NoErrors ();
	}

	[Fact]
	public void G18_rule_a_jeep_at_the_wall_is_a_miss_before_the_car_is_hit_and_not_after ()
	{
		Player ();
		Enemy_On_Car gunner = Foe<Enemy_On_Car> ("Gunner", Vector3.zero);
		CollisionWall wall = Wall ();
		Engine.Step ();
		// Before the gunner is hit, a jeep reaching the wall is removed and counted as a miss.
		GameObject jeep = Thing ("Jeep", "Jeep");
		Engine.Collide (jeep, wall.gameObject);
		Engine.Step ();
		Assert.True (jeep == null);
		Assert.True (CollisionWall.missHit);
		gunner.SendMessage ("hitCount");
		Engine.Step ();
		// After the hit, a new wall is built and missHit reads false one frame later; a second
		// jeep is still removed but no longer counts as a miss.
		CollisionWall next = Wall ();
		Engine.Step ();
		Assert.False (CollisionWall.missHit);
		jeep = Thing ("Jeep", "Jeep");
		Engine.Collide (jeep, next.gameObject);
		Engine.Step ();
		Assert.True (jeep == null);
		Assert.False (CollisionWall.missHit);
		NoErrors ();
	}

	[Fact]
	public void G19_explosion_spawns_particles_pushes_and_kills_enemies_within_safe_distance_then_goes ()
	{
		Application.SetLoadedLevel ("counterStrike2", 2);
		SniperMan2.killing2 = 0;
		Player ();
		Enemy1 near = Foe<Enemy1> ("Enemy1", new Vector3 (5, 0, 0));
		Enemy2 far = Foe<Enemy2> ("Enemy2", new Vector3 (40, 0, 0));
		// The near enemy is inside the radius of 30 and the far one is outside it. One frame is
		// enough for the particles, the push, the kill and the removal of the barrel.
		Explosion_Effect x = Blast (Vector3.zero, near.gameObject, far.gameObject);
		Engine.Step ();
		GameObject fire = GameObject.Find ("Fire(Clone)");
		Assert.NotNull (fire);
		Near (Vector3.up, fire.transform.position, 0.001f);
		Assert.True (x.gameObject == null);
		// The push is away from the blast centre, so the enemy at +x gains +x velocity; the far
		// enemy is not moved at all.
		Assert.True (near.rigidbody.velocity.x > 1);
		Assert.Equal (Vector3.zero, far.rigidbody.velocity);
		Assert.True (near.animation.IsPlaying ("AimDeath"));
		Assert.False (far.animation.IsPlaying ("AimDeath"));
		Assert.Equal (1, SniperMan2.killing2);
		NoErrors ();
	}

	[Fact]
	public void G19_rule_a_shot_barrel_in_level_4_turns_the_explosion_on ()
	{
		Application.SetLoadedLevel ("counterStrike4", 4);
		Player ();
		GameObject eye = Eye ();
		GameObject barrel = Thing ("Barrel", "Barrel");
		barrel.transform.position = new Vector3 (0, 0, 10);
		Enemy1 near = Foe<Enemy1> ("Enemy1", new Vector3 (3, 0, 10));
		Explosion_Effect x = Blast (barrel.transform.position, near.gameObject);
		// The explosion starts disabled; in level 4 only a shot that hits the barrel may turn it
		// on.
		x.enabled = false;
		SniperMan4 gun = Gun ();
		Engine.Step ();
		// Turned 90° to look along +x, the camera misses the barrel, which sits at z = 10 straight
		// ahead of the unturned camera. The rifle still plays its fire animation.
		eye.transform.rotation = Quaternion.Euler (0, 90, 0);
		Press ("Fire");
		Engine.Run (0.2f);
		Assert.True (gun.weaponAnim.animation.IsPlaying ("SniperFireAnim"));
		Assert.False (x.enabled);
		Assert.Null (GameObject.Find ("Fire(Clone)"));
		// Facing +z again, the shot hits the barrel; the explosion runs, removes itself and kills
		// the enemy 3 units away, adding one to level 4's counter.
		eye.transform.rotation = Quaternion.identity;
		Press ("Fire");
		Engine.Step ();
		Assert.True (x.gameObject == null);
		Assert.NotNull (GameObject.Find ("Fire(Clone)"));
		Assert.True (near.animation.IsPlaying ("AimDeath"));
		Assert.Equal (1, SniperMan4.killing4);
		Assert.Equal (1, PlayerPrefs.GetInt ("killed"));
		NoErrors ();
	}

	[Fact]
	public void G20_missile_flies_to_the_point_under_the_screen_centre_and_terrain_starts_the_explosion ()
	{
		GameObject ground = Thing ("Ground", "terrain");
		missile m = Rocket (ground);
		Engine.Run (1);
		// Speed 0.2 brings the missile from (0, -1, 0) to the point under the screen centre, 0.5
		// in front of the ground at z = 30, within a second.
		Near (new Vector3 (0, 0, 29.5f), m.transform.position, 0.01f);
		Engine.Collide (m.gameObject, ground);
		// A terrain hit removes the missile and spawns the blast where it was.
		Engine.Step ();
		Assert.True (m.gameObject == null);
		Near (new Vector3 (0, 0, 29.5f), GameObject.Find ("Blast(Clone)").transform.position, 0.01f);
		NoErrors ();		// With nothing under the screen centre within range, it flies on along the view.
		// Clears the first scene so the second Rocket builds a new camera, ground and missile, and
		// Find("Ground") reaches only the new ground.
		Engine.Reset ();
		m = Rocket (Thing ("Ground", "terrain"));
		// Moving the ground behind the camera leaves nothing under the screen centre, so the
		// missile is expected at z = 1000 after a second.
		GameObject.Find ("Ground").transform.position = new Vector3 (0, 0, -30);
		Engine.Run (1);
		Near (new Vector3 (0, 0, 1000), m.transform.position);
		NoErrors ();
	}

	[Fact]
	public void G20_rule_an_enemy_hit_alerts_the_enemies_within_range_of_it_a_terrain_hit_none ()
	{
		Player ();
		GameObject ground = Thing ("Ground", "terrain");
		// Enemies stand at x = 10, 20 and 300, so enemy2 is 10 units from enemy1 and enemy3 is 290
		// away.
		missile m = Rocket (ground, 10, 20, 300);
		Engine.Step ();
		// Hitting enemy1 must alert enemy1 and enemy2 into ShootStraight, while enemy3 stays in
		// Idle1.
		Engine.Collide (m.gameObject, GameObject.Find ("enemy1"));
		Engine.Run (0.1f);
		Assert.True (m.gameObject == null);
		Assert.True (GameObject.Find ("enemy1").animation.IsPlaying ("ShootStraight"));
		Assert.True (GameObject.Find ("enemy2").animation.IsPlaying ("ShootStraight"));
		Assert.True (GameObject.Find ("enemy3").animation.IsPlaying ("Idle1"));
		NoErrors ();
		// A terrain hit in a fresh level with the same enemies: the explosion, no alert, nothing logged.
		Engine.Reset ();
		Player ();
		ground = Thing ("Ground", "terrain");
		m = Rocket (ground, 10, 20, 300);
		Engine.Step ();
		// The same enemies, but the missile hits the ground: a blast spawns and enemy3 still
		// idles.
		Engine.Collide (m.gameObject, ground);
		Engine.Run (0.1f);
		Assert.True (m.gameObject == null);
		Assert.NotNull (GameObject.Find ("Blast(Clone)"));
		Assert.True (GameObject.Find ("enemy3").animation.IsPlaying ("Idle1"));
		NoErrors ();
	}
}
