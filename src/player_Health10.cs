/*
 * Tracks the player's health and medkits and ends the level when the player loses. Every frame
 * Update starts over(), which sets the shared EnemyFire.is_game_over flag once health reaches
 * zero, or once SniperMan10 reports no bullets, while fewer than 6 kills are made. While the flag
 * is set, Update saves the bullets used, stops the gun's timer and shows the game-over object.
 * Each enemy bullet costs 8 health and flashes a blood overlay. A tap on the medkit restores full
 * health and records the kits spent in PlayerPrefs. OnGUI draws the bar on a 1280 by 800 layout
 * scaled to the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health10 : MonoBehaviour
{
	public float maxHealth;

	[NonSerialized]
	public static float curHealth = 100f;

	public GUIStyle bgImage;

	public GUIStyle fgImage;

	private float x;

	private float y;

	private Vector2 resolution;

	public GameObject gameOver;

	public GameObject sniperGun;

	public GUITexture blood;

	public GUITexture med_kit;

	public int total_kit;

	public GUIText kit_text;

	public int kit_left;

	[NonSerialized]
	public static object kit_used;

	private object bullets;

	public AudioClip BoxOpen;

	public AudioClip[] hitSound;

	public bool isKilled;

	public player_Health10()
	{
		maxHealth = 100f;
		total_kit = 2;
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("kitUsed", 0);
		med_kit.active = true;
		resolution = new Vector2(Screen.width, Screen.height);
		// Scale factors against a 1280 by 800 layout; a 1920 by 1200 screen gives 1.5 for both.
		x = Screen.width / 1280f;
		y = Screen.height / 800f;
		curHealth = 100f;
		kit_left = total_kit;
		kit_text.text = "" + kit_left;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;
	}

	public virtual void Update()
	{
		bullets = SniperMan10.bulletUsed;
		// The medkit animation plays at 30 health or less, and only while a kit is left.
		if (!(curHealth > 30f) && kit_left > 0)
		{
			med_kit.animation.Play("Medic");
		}
		StartCoroutine(over());
		if (EnemyFire.is_game_over)
		{
			PlayerPrefs.SetInt("bulletUsed", (int)bullets);
			sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
			gameOver.active = true;
			sniperGun.active = false;
		}
		// Caps health at 100 whatever maxHealth holds; AddjustCurrentHealth caps at maxHealth
		// instead.
		if (!(curHealth < 100f))
		{
			curHealth = 100f;
		}
		if (Screen.width != resolution.x || Screen.height != resolution.y)
		{
			resolution = new Vector2(Screen.width, Screen.height);
			x = resolution.x / 1280f;
			y = resolution.y / 800f;
		}
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				// A tap counts only when the finger lifts over the medkit, the game is running, a
				// kit remains and health is below full, so a tap at 100 health spends nothing.
				if (touch.phase == TouchPhase.Ended && med_kit.HitTest(touch.position) && !EnemyFire.is_game_over && kit_left > 0 && !(curHealth >= 100f))
				{
					curHealth = 100f;
					kit_left--;
					kit_text.text = "" + kit_left;
					// With total_kit 2, the first use leaves kit_left 1 and kit_used 1.
					kit_used = total_kit - kit_left;
					Debug.Log("kit_used" + kit_used);
					if ((int)kit_used == 0)
					{
						PlayerPrefs.SetInt("kitUsed", 0);
					}
					else
					{
						PlayerPrefs.SetInt("kitUsed", (int)kit_used);
					}
					// Sound plays only when ON is 0, which is also what GetInt returns for a key
					// never set.
					if (PlayerPrefs.GetInt("ON") == 0)
					{
						base.audio.PlayOneShot(BoxOpen);
					}
					med_kit.animation.Stop();
					med_kit.transform.localScale = new Vector3(0.098f, 0.15f, 1f);
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if (!EnemyFire.is_game_over)
		{
			GUI.Box(new Rect(480f * x, 13f * y, 340f * x, 35f * y), "", bgImage);
			// Width is 340 × curHealth / maxHealth: 60 of 100 gives 204 layout pixels; at 0 health
			// the division gives infinity and the width 0.
			GUI.Box(new Rect(480f * x, 13f * y, 340f / (maxHealth / curHealth) * x, 35f * y), curHealth + "/" + maxHealth, fgImage);
		}
	}

	public virtual void AddjustCurrentHealth(float adj)
	{
		curHealth += adj;
		if (!(curHealth <= maxHealth))
		{
			curHealth = maxHealth;
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "EnemyBullet")
		{
			// From 100, twelve hits leave 4 and the thirteenth reaches -4, which over() treats as
			// dead and sets to 0.
			AddjustCurrentHealth(-8f);
			UnityEngine.Object.Destroy(collision.gameObject);
			blood.active = true;
			AudioClip play = hitSound[UnityEngine.Random.Range(0, hitSound.Length)];
			if (PlayerPrefs.GetInt("ON") == 0)
			{
				base.audio.PlayOneShot(play);
			}
			// Unity runs a coroutine-returning OnCollisionEnter as a coroutine, so the overlay
			// hides 0.3 s later without blocking the frame.
			yield return new WaitForSeconds(0.3f);
			blood.active = false;
		}
	}

	public virtual IEnumerator over()
	{
		// Both loss checks need fewer than 6 kills; at 6 kills the else branch keeps the flag
		// false.
		if (SniperMan10.killing10 < 6 && !(curHealth > 0f))
		{
			med_kit.active = false;
			curHealth = 0f;
			// The medkit is hidden at once, while the flag waits one second.
			yield return new WaitForSeconds(1f);
			EnemyFire.is_game_over = true;
			Debug.Log(EnemyFire.is_game_over);
		}
		else if (SniperMan10.killing10 < 6 && SniperMan10.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else
		{
			EnemyFire.is_game_over = false;
		}
	}

	public virtual void Main()
	{
	}
}
