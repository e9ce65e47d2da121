using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	class Level
	{
		public GameObject cam, gun, body, win, gameOver;
		public MonoBehaviour weapon, health;
		public GameObject[] enemies;
		public Animation model;
		public GUITexture blood, medKit;
		public GUIText kits;
	}

	static readonly AudioClip fireClip = new AudioClip ("fire"), emptyClip = new AudioClip ("empty"),
		kitClip = new AudioClip ("kit"), hitClip = new AudioClip ("hit"), enemyClip = new AudioClip ("enemy fire");

	/// <summary>A level as its scene joins it: the player, the main camera (at the origin, looking
	/// +z) carrying the weapon, the enemies "Enemy1".. in a row 20 ahead, spacing apart, each with
	/// its own script (first replaces Enemy1's), the player's body with the health script, and the
	/// screens they show; started with one frame.</summary>
	static Level Build (string scene, int index, Type weapon, Type health, int enemies, float spacing = 20,
	                    int bullets = 50, float timer = 60, Type first = null)
	{
		Engine.Reset ();
		// Cleared by the bus stop and the wall, which only some levels hold.
		BusStop.behind_Bus = CollisionWall.missHit = false;
		Application.SetLoadedLevel (scene, index);
		var l = new Level ();
		GameObject player = Obj ("FPS Player Mobile", "Player");
		player.AddComponent<M_Agent_Regular> ();
		player.transform.position = new Vector3 (0, 0, -1);
		player.SetActive (true);
		l.cam = new GameObject ("Main Camera");
		l.cam.tag = "MainCamera";
		l.cam.AddComponent<Camera> ();
		GameObject bullet = Engine.Asset ("Bullet");
		bullet.tag = "EnemyBullet";
		bullet.AddComponent<EnemyBullet> ();
		l.enemies = new GameObject[enemies];
		for (int i = 0; i < enemies; i++) {
			string name = "Enemy" + (i + 1);
			GameObject e = l.enemies [i] = Box (name, name, i * spacing, false);
			e.AddComponent<Animation> ();
			e.AddComponent<AudioSource> ();
			var post = new GameObject (name + " post");
			post.transform.position = e.transform.position;
			Type kind = i == 0 && first != null ? first : typeof (Enemy1).Assembly.GetType (name);
			if (kind != null)
				Set (e.AddComponent (kind), "point1", post, "point2", post, "ME", e.transform, "lazer_Pref", Engine.Asset ("Lazer"));
			if (i >= 4 && i < 7) {
				EnemyFire f = e.AddComponent<EnemyFire> ();
				f.enabled = false;
				Set (f, "Bullet", bullet, "fireSpot", e, "fireSound", enemyClip);
			}
			e.SetActive (true);
		}
		l.gun = Obj (weapon == typeof (SniperMan10) ? "Sniper_10" : "Sniper");
		l.gun.transform.parent = l.cam.transform;
		l.gun.AddComponent<AudioSource> ();
		l.weapon = (MonoBehaviour)l.gun.AddComponent (weapon);
		l.model = new GameObject ("Sniper model").AddComponent<Animation> ();
		l.win = Hidden ("Win");
		Set (l.weapon, "weaponAnim", l.model.gameObject, "spark", new GameObject ("Spark"), "fire", Gui ("Fire", 700, 40),
		     "Win", l.win, "enemy", l.enemies, "bulletsPerMag", bullets, "soundFire", fireClip, "soundEmpty", emptyClip,
		     "Blood", Engine.Asset ("Blood"), "untagged", Engine.Asset ("Hole"), "Concrete", Engine.Asset ("Concrete"));
		// Only the levels that count time down show a clock; the others count up from 0.
		if (weapon.GetField ("countDownTime") != null)
			Set (l.weapon, "countDownTime", new GameObject ("Clock").AddComponent<GUIText> (), "timer", timer);
		l.body = Obj ("Player body", "PlayerBody");
		l.body.transform.position = new Vector3 (0, 0, -2);
		l.body.AddComponent<AudioSource> ();
		l.health = (MonoBehaviour)l.body.AddComponent (health);
		l.gameOver = Hidden ("Game over");
		l.blood = Gui ("Blood overlay", 0, 0, 800, 480);
		l.blood.gameObject.SetActive (false);
		l.medKit = Gui ("Med kit", 20, 400);
		l.medKit.gameObject.AddComponent<Animation> ();
		l.kits = new GameObject ("Kits left").AddComponent<GUIText> ();
		Set (l.health, "gameOver", l.gameOver, "sniperGun", l.gun, "blood", l.blood, "med_kit", l.medKit,
		     "kit_text", l.kits, "BoxOpen", kitClip, "hitSound", new[] { hitClip });
		l.gun.SetActive (true);
		l.body.SetActive (true);
		Engine.Step ();
		return l;
	}

	static void Set (object o, params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2) {
			FieldInfo f = o.GetType ().GetField ((string)pairs [i]);
			if (f != null)
				f.SetValue (o, pairs [i + 1]);
		}
	}

	static GameObject Hidden (string name)
	{
		var g = new GameObject (name);
		g.SetActive (false);
		return g;
	}

	/// <summary>An object with a unit box collider, 20 ahead of the camera at x.</summary>
	static GameObject Box (string name, string tag, float x, bool active = true)
	{
		GameObject g = Obj (name, tag);
		g.transform.position = new Vector3 (x, 0, 20);
		g.AddComponent<BoxCollider> ();
		g.SetActive (active);
		return g;
	}

	/// <summary>Turns the camera's aim to x, presses Fire and lets the shot land.</summary>
	static void Shoot (Level l, float x)
	{
		l.cam.transform.position = new Vector3 (x, 0, 0);
		Press ("Fire");
		Engine.Run (0.2f);
	}

	static void Kill (Level l, int i)
	{
		Shoot (l, l.enemies [i].transform.position.x);
	}

	static int Used (Level l)
	{
		FieldInfo f = l.weapon.GetType ().GetField ("bulletUsed", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
		return Convert.ToInt32 (f.GetValue (null));
	}

	/// <summary>How many objects of that name appeared since the last count: counted ones are
	/// renamed.</summary>
	static int Fresh (string name)
	{
		int n = 0;
		for (GameObject g; (g = GameObject.Find (name)) != null; n++)
			g.name = "counted";
		return n;
	}

	/// <summary>An enemy bullet strikes the player's body.</summary>
	static void Hit (Level l)
	{
		GameObject b = Obj ("Bullet", "EnemyBullet");
		b.SetActive (true);
		Engine.Collide (l.body, b);
		Engine.Step ();
		Assert.True (b == null);
	}

	/// <summary>A touch released over the med kit.</summary>
	static void Release (Level l)
	{
		Input.SetTouches (Finger (TouchPhase.Ended, 30, 410));
		Engine.Step ();
	}

	/// <summary>The text of the health bar drawn this frame.</summary>
	static string Bar ()
	{
		Assert.Equal (2, GUI.boxes.Count);
		return GUI.boxes [1].Value;
	}

	[Fact]
	public void G13_level_weapon_fires_by_touch_and_key_marks_alerts_and_wins_level_1 ()
	{
		Level l = Build ("counterStrike1", 1, typeof (Sniper), typeof (player_Health1), 2, 50);
		GameObject wall = Box ("Wall", "Wall", 3), crate = Box ("Crate", "Untagged", -3);
		Engine.Step ();
		l.cam.transform.position = new Vector3 (3, 0, 0);
		Tap (100, 100);
		Engine.Run (0.1f);
		Assert.Empty (l.weapon.audio.OneShots);
		Tap (710, 50);
		Engine.Run (0.1f);
		Assert.Equal (1, Sniper.bulletUsed);
		Assert.Equal (new[] { fireClip }, l.weapon.audio.OneShots);
		Assert.True (l.model.IsPlaying ("SniperFireAnim"));
		Assert.Same (wall.transform, GameObject.Find ("Concrete(Clone)").transform.parent);
		// The near miss alerts Enemy1, 3 from the impact; Enemy2, 50 away, walks on.
		Assert.True (l.enemies [0].animation.IsPlaying ("ShootStraight"));
		Assert.False (l.enemies [1].animation.IsPlaying ("ShootStraight"));
		Shoot (l, -3);
		Assert.Same (crate.transform, GameObject.Find ("Hole(Clone)").transform.parent);
		Kill (l, 0);
		Assert.Equal (3, Sniper.bulletUsed);
		Assert.True (GameObject.Find ("Blood(Clone)") != null);
		Assert.Equal (1, Sniper.killing1);
		Assert.True (l.enemies [0].animation.IsPlaying ("AimDeath"));
		// The hit alerts the enemies within frndrange (100) of Enemy1.
		Assert.True (l.enemies [1].animation.IsPlaying ("ShootStraight"));
		Engine.Run (0.5f);
		Assert.False (l.win.activeSelf);
		Engine.Run (0.4f);
		Assert.True (l.win.activeSelf);
		Assert.False (l.gameOver.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("counterStrike"));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked"));
		Assert.InRange (PlayerPrefs.GetInt ("duration"), 55, 59);
		NoErrors ();
	}

	[Fact]
	public void G13_rule_one_bullet_per_fireRate_never_below_zero_then_empty_clicks ()
	{
		foreach (Type weapon in new[] { typeof (Sniper), typeof (SniperMan2) }) {
			Level l = Build ("counterStrike1", 1, weapon, typeof (player_Health1), 1, bullets: 3);
			l.cam.transform.position = new Vector3 (-50, 0, 0);
			// Key, touch and hold on one frame: one bullet, then none until fireRate (0.1 s) has passed.
			Input.SetTouches (Finger (TouchPhase.Began, 710, 50));
			Input.SetKey ("Fire", true);
			Engine.Run (0.12f, 0.03f);
			Assert.Equal (1, Used (l));
			Engine.Run (0.12f, 0.03f);
			Assert.Equal (2, Used (l));
			Engine.Run (1.2f, 0.03f);
			Assert.Equal (3, Used (l));
			Assert.True ((bool)weapon.GetField ("zeroBullet", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue (null));
			Assert.Equal (3, l.weapon.audio.OneShots.FindAll (c => c == fireClip).Count);
			// An empty click, at most one per 0.4 s.
			Assert.InRange (l.weapon.audio.OneShots.FindAll (c => c == emptyClip).Count, 2, 3);
			NoErrors ();
		}
	}

	[Fact]
	public void G13_rule_each_level_is_won_by_its_rule ()
	{
		// Level 1, 4, 6, 7: kills in time; 2: one kill, no enemy alerted; 3: Enemy2 hit before the
		// bus; 5: the car enemy hit; 10: six kills (Enemy1 counts none there); N5: eight kills.
		Won ("counterStrike1", 1, typeof (Sniper), typeof (player_Health1), 1, 1, true, null, 0);
		Won ("counterStrike2", 2, typeof (SniperMan2), typeof (player_Health2), 1, 2, false, null, 0);
		Won ("counterStrike3", 3, typeof (SniperMan3), typeof (player_Health3), 2, 3, false, null, 0, 1);
		Won ("counterStrike4", 4, typeof (SniperMan4), typeof (player_Health4), 2, 4, true, null, 0, 1);
		Won ("counterStrike5", 5, typeof (SniperMan5), typeof (player_Health5), 1, 5, false, typeof (Enemy_On_Car), 0);
		Won ("counterStrike6", 6, typeof (SniperMan6), typeof (player_Health6), 3, 6, true, null, 0, 1, 2);
		Won ("counterStrike7", 7, typeof (SniperMan7), typeof (player_Health7), 3, 7, true, null, 0, 1, 2);
		Won ("counterStrike10", 10, typeof (SniperMan10), typeof (player_Health10), 7, 10, false, null, 0, 1, 2, 3, 4, 5, 6);
		// NSniperMan5 saves no level number (so its doc says).
		Won ("NcounterStrike5", 0, typeof (NSniperMan5), typeof (Nplayer_Health5), 8, 0, false, null, 0, 1, 2, 3, 4, 5, 6, 7);
	}

	/// <summary>Plays a level: no win before the last of the kills; Win 1 s after it, with the level
	/// saved and unlocked (and the time left, where it counts down).</summary>
	static void Won (string scene, int index, Type weapon, Type health, int enemies, int saved, bool timed, Type first, params int[] kills)
	{
		Level l = Build (scene, index, weapon, health, enemies, first: first);
		for (int i = 0; i < kills.Length - 1; i++)
			Kill (l, kills [i]);
		Engine.Run (1.2f);
		Assert.False (l.win.activeSelf, scene + " won early");
		Kill (l, kills [kills.Length - 1]);
		Engine.Run (0.5f);
		Assert.False (l.win.activeSelf, scene + " Win before 1 s");
		Engine.Run (0.4f);
		Assert.True (l.win.activeSelf, scene + " not won");
		Assert.False (l.gameOver.activeSelf, scene + " lost");
		Assert.Equal (scene + " " + saved + "/" + saved, scene + " " + PlayerPrefs.GetInt ("counterStrike") + "/" + PlayerPrefs.GetInt ("unlocked"));
		if (timed)
			Assert.InRange (PlayerPrefs.GetInt ("duration"), 50, 59);
		NoErrors ();
	}

	[Fact]
	public void G13_rule_a_kill_counts_once_and_a_win_never_lowers_unlocked ()
	{
		Level l = Build ("counterStrike6", 6, typeof (SniperMan6), typeof (player_Health6), 3);
		PlayerPrefs.SetInt ("unlocked", 9);
		Kill (l, 0);
		Kill (l, 0);
		Kill (l, 0);
		Assert.Equal (1, SniperMan6.killing6);
		Assert.Equal (1, PlayerPrefs.GetInt ("killed"));
		Kill (l, 1);
		Kill (l, 2);
		Engine.Run (1);
		Assert.True (l.win.activeSelf);
		Assert.Equal (6, PlayerPrefs.GetInt ("counterStrike"));
		Assert.Equal (9, PlayerPrefs.GetInt ("unlocked"));
		// The eight-kill level counts its own hits: once for each enemy.
		l = Build ("NcounterStrike5", 0, typeof (NSniperMan5), typeof (Nplayer_Health5), 8);
		Kill (l, 0);
		Kill (l, 0);
		Assert.Equal (1, NSniperMan5.killingN5);
		NoErrors ();
	}

	[Fact]
	public void G14_health_takes_enemy_bullets_flashes_blood_draws_the_bar_and_refills_from_two_med_kits ()
	{
		foreach (var (scene, weapon, health, cost) in new[] {
			("counterStrike10", typeof (SniperMan10), typeof (player_Health10), 8),
			("NcounterStrike5", typeof (NSniperMan5), typeof (Nplayer_Health5), 6) }) {
			Level l = Build (scene, 0, weapon, health, 1);
			string hurt = (100 - cost) + "/100";
			Assert.Equal ("100/100", Bar ());
			Hit (l);
			Assert.True (l.blood.gameObject.activeSelf);
			Assert.Equal (hurt, Bar ());
			Assert.Equal (340 * (100 - cost) / 100f * 800 / 1280, GUI.boxes [1].Key.width, 3);
			Assert.Equal (new[] { hitClip }, l.health.audio.OneShots);
			Engine.Run (0.3f);
			Assert.False (l.blood.gameObject.activeSelf);
			Release (l);
			Assert.Equal ("100/100", Bar ());
			Assert.Equal (1, PlayerPrefs.GetInt ("kitUsed"));
			Assert.Equal ("1", l.kits.text);
			Assert.Contains (kitClip, l.health.audio.OneShots);
			// At full health a kit is kept.
			Release (l);
			Assert.Equal ("1", l.kits.text);
			Hit (l);
			Release (l);
			Assert.Equal (2, PlayerPrefs.GetInt ("kitUsed"));
			Assert.Equal ("0", l.kits.text);
			// Two per level.
			Hit (l);
			Release (l);
			Assert.Equal (hurt, Bar ());
			Assert.Equal (2, PlayerPrefs.GetInt ("kitUsed"));
			// Health over 100 is capped.
			health.GetField ("curHealth").SetValue (null, 150f);
			Engine.Step ();
			Assert.Equal ("100/100", Bar ());
			Assert.False (l.gameOver.activeSelf);
			NoErrors ();
		}
	}

	[Fact]
	public void G14_rule_each_level_is_lost_by_its_rule ()
	{
		// Out of bullets before the kill: after 1.3 s; the bullets used are saved.
		Level l = Build ("counterStrike1", 1, typeof (Sniper), typeof (player_Health1), 1, bullets: 1);
		Shoot (l, -50);
		Engine.Run (0.9f);
		Lost (l, 1);
		// Out of time before the kills: after 1 s more.
		l = Build ("counterStrike7", 7, typeof (SniperMan7), typeof (player_Health7), 3, timer: 1);
		Shoot (l, -50);
		Engine.Run (1.4f);
		Lost (l, 1);
		// An enemy alerted by the kill: at once, and the kill does not win.
		l = Build ("counterStrike2", 2, typeof (SniperMan2), typeof (player_Health2), 2);
		Kill (l, 0);
		Lost (l, 1, true);
		// The car missed: the jeep reaches the wall un-hit.
		l = Build ("counterStrike5", 5, typeof (SniperMan5), typeof (player_Health5), 1, first: typeof (Enemy_On_Car));
		GameObject wall = Obj ("Wall");
		wall.AddComponent<CollisionWall> ();
		wall.SetActive (true);
		GameObject jeep = Box ("Jeep", "Jeep", -50);
		Engine.Step ();
		Engine.Collide (jeep, wall);
		Assert.True (CollisionWall.missHit);
		Engine.Run (0.5f);
		Lost (l, -1);
		// Health at 0: thirteen enemy bullets at 8 each; the med kit goes.
		l = Build ("counterStrike10", 10, typeof (SniperMan10), typeof (player_Health10), 1);
		Shoot (l, -50);
		for (int i = 0; i < 13; i++)
			Hit (l);
		Assert.False (l.medKit.gameObject.activeSelf);
		Engine.Run (0.5f);
		Lost (l, 1);
	}

	[Fact]
	public void G14_rule_a_loss_with_no_shot_fired_saves_no_bullets_used ()
	{
		// Level 1 won with two shots, then level 7 lost by time without a shot.
		Level l = Build ("counterStrike1", 1, typeof (Sniper), typeof (player_Health1), 1);
		Shoot (l, -50);
		Kill (l, 0);
		Engine.Run (1);
		Assert.True (l.win.activeSelf);
		l = Build ("counterStrike7", 7, typeof (SniperMan7), typeof (player_Health7), 3, timer: 1);
		Engine.Run (1.5f);
		Lost (l, 0);
		// Level 4 lost by time without a shot: on the first play, when no shot has set bulletUsed,
		// and after a play with shots.
		SniperMan4.bulletUsed = null;
		l = Build ("counterStrike4", 4, typeof (SniperMan4), typeof (player_Health4), 2, timer: 1);
		Engine.Run (1.5f);
		Lost (l, 0);
		l = Build ("counterStrike4", 4, typeof (SniperMan4), typeof (player_Health4), 2);
		Shoot (l, -50);
		l = Build ("counterStrike4", 4, typeof (SniperMan4), typeof (player_Health4), 2, timer: 1);
		Engine.Run (1.5f);
		Lost (l, 0);
	}

	/// <summary>Not yet over (unless at once), then over within 1.3 s: the game-over screen up, the gun hidden, no
	/// win, the bullets used saved (where the level saves them).</summary>
	static void Lost (Level l, int bulletsSaved, bool atOnce = false)
	{
		Assert.Equal (atOnce, l.gameOver.activeSelf);
		Engine.Run (1.3f);
		Assert.True (l.gameOver.activeSelf);
		Assert.False (l.gun.activeSelf);
		Assert.False (l.win.activeSelf);
		if (bulletsSaved >= 0)
			Assert.Equal (bulletsSaved, PlayerPrefs.GetInt ("bulletUsed"));
		NoErrors ();
	}

	[Fact]
	public void G16_alerted_enemy_fires_at_the_player_body_until_game_over ()
	{
		Level l = Build ("counterStrike7", 7, typeof (SniperMan7), typeof (player_Health7), 5, 10, timer: 3);
		l.enemies [2].GetComponent<Enemy3> ().rotationSpeed = 50;
		GameObject.Find ("FPS Player Mobile").transform.position = new Vector3 (20, 0, -1);
		Engine.Run (0.5f);
		l.enemies [2].SendMessage ("shootFire");
		Assert.Equal (0, Fresh ("Bullet(Clone)") + Fresh ("Lazer(Clone)"));
		// Killing Enemy4 alerts the others: Enemy5 starts firing, every 0.5 s.
		Kill (l, 3);
		GameObject b = GameObject.Find ("Bullet(Clone)");
		float far = Vector3.Distance (b.transform.position, l.body.transform.position);
		Engine.Step ();
		Assert.Equal (far - 1, Vector3.Distance (b.transform.position, l.body.transform.position), 3);
		Engine.Run (1);
		Assert.Equal (3, Fresh ("Bullet(Clone)"));
		// Enemy3 fires when it faces the player, at most once per fireRate.
		l.enemies [2].SendMessage ("shootFire");
		l.enemies [2].SendMessage ("shootFire");
		Assert.Equal (1, Fresh ("Lazer(Clone)"));
		Engine.Run (0.5f);
		l.enemies [2].SendMessage ("shootFire");
		Assert.Equal (1, Fresh ("Lazer(Clone)"));
		// Time runs out at 3 s and the game is over at 4 s: the firing stops.
		Engine.Run (1.9f);
		Assert.True (l.gameOver.activeSelf);
		Fresh ("Bullet(Clone)");
		Engine.Run (2);
		Assert.Equal (0, Fresh ("Bullet(Clone)"));
		NoErrors ();
	}

	[Fact]
	public void G16_rule_an_enemy_bullet_ends_on_the_body_a_wall_another_bullet_or_after_3_s ()
	{
		GameObject body = Box ("Player body", "PlayerBody", 0), wall = Box ("Wall", "Wall", 50);
		GameObject prefab = Engine.Asset ("Bullet");
		prefab.tag = "EnemyBullet";
		prefab.AddComponent<EnemyBullet> ();
		var b = new GameObject[5];
		for (int i = 0; i < b.Length; i++)
			b [i] = (GameObject)UnityEngine.Object.Instantiate (prefab, new Vector3 (i * 10, 0, 80), Quaternion.identity);
		Engine.Step ();
		Engine.Collide (b [0], body);
		Engine.Collide (b [1], wall);
		Engine.Collide (b [2], b [3]);
		Engine.Step ();
		Assert.True (b [0] == null && b [1] == null && b [2] == null && b [3] == null);
		Engine.Run (2.9f);
		Assert.True (b [4] != null);
		Engine.Run (0.2f);
		Assert.True (b [4] == null);
		NoErrors ();
	}

	[Fact]
	public void G21_zombie_damage_scores_200_leaves_a_moving_dead_replacement_and_removes_the_zombie ()
	{
		Level l = Build ("counterStrike10", 10, typeof (SniperMan10), typeof (player_Health10), 1);
		GameObject dead = Engine.Asset ("Zombie dead");
		GameObject zombie = Obj ("Zombie");
		zombie.transform.position = new Vector3 (5, 0, 30);
		Rigidbody body = zombie.AddComponent<Rigidbody> ();
		body.velocity = new Vector3 (0, 0, -2);
		body.angularVelocity = new Vector3 (0, 1, 0);
		ZombieDamage_10 z = zombie.AddComponent<ZombieDamage_10> ();
		z.deadReplacement = dead.AddComponent<Rigidbody> ();
		z.GOPos = zombie;
		zombie.SetActive (true);
		Engine.Step ();
		zombie.SendMessage ("ApplyDamage", 35f);
		Assert.Equal (200, ((SniperMan10)l.weapon).score);
		GameObject corpse = GameObject.Find ("Zombie dead(Clone)");
		Assert.Equal (zombie.transform.position, corpse.transform.position);
		Assert.Equal (body.velocity, corpse.rigidbody.velocity);
		Assert.Equal (body.angularVelocity, corpse.rigidbody.angularVelocity);
		Engine.Step ();
		Assert.True (zombie == null);
		Assert.True (corpse != null);
		NoErrors ();
	}

	[Fact]
	public void G24_bus_reaching_the_stop_loses_level_3 ()
	{
		Level l = Build ("counterStrike3", 3, typeof (SniperMan3), typeof (player_Health3), 2);
		GameObject stop = Obj ("Bus stop");
		stop.AddComponent<BoxCollider> ();
		stop.AddComponent<BusStop> ();
		stop.SetActive (true);
		GameObject car = Box ("Car", "Car", -50), bus = Box ("Bus 1(Clone)", "Vehicle", -60);
		Engine.Step ();
		Engine.Trigger (car, stop);
		Engine.Run (1.5f);
		Assert.False (BusStop.behind_Bus);
		Engine.Trigger (bus, stop);
		Assert.True (BusStop.behind_Bus);
		Engine.Run (0.5f);
		Assert.False (l.gameOver.activeSelf);
		Engine.Run (0.7f);
		Assert.True (l.gameOver.activeSelf);
		Assert.False (l.gun.activeSelf);
		Assert.False (l.win.activeSelf);
		// Level 3 saves the time it took.
		Assert.InRange (PlayerPrefs.GetInt ("duration"), 2, 3);
		NoErrors ();
	}
}
