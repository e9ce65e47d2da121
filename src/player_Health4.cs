/*
 * Holds the player's health state and ends this level through over(), started again on every
 * Update. over() sets the shared EnemyFire.is_game_over flag 1.2 s after SniperMan4 reports no
 * bullets, or 1 s after its time_End is set, but only while fewer than 2 kills are made. Otherwise
 * it clears the flag. While the flag is set, Update saves the bullets used, stops the gun's timer
 * and swaps the gun for the game-over object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health4 : MonoBehaviour
{
	public float maxHealth;

	[NonSerialized]
	public static float curHealth = 100f;

	private float x;

	private float y;

	private Vector2 resolution;

	public GameObject gameOver;

	public GameObject sniperGun;

	[NonSerialized]
	public static object kit_used;

	private object bullets;

	public bool isKilled;

	public player_Health4()
	{
		maxHealth = 100f;
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("kitUsed", 0);
		resolution = new Vector2(Screen.width, Screen.height);
		// A 640 by 400 screen gives scale factors of 0.5.
		x = Screen.width / 1280f;
		y = Screen.height / 800f;
		curHealth = 100f;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;
	}

	public virtual void Update()
	{
		bullets = SniperMan4.bulletUsed;
		StartCoroutine(over());
		if (EnemyFire.is_game_over)
		{
			PlayerPrefs.SetInt("bulletUsed", (int)bullets);
			sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
			gameOver.active = true;
			sniperGun.active = false;
		}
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
	}

	public virtual void OnGUI()
	{
	}

	public virtual void AddjustCurrentHealth(float adj)
	{
		curHealth += adj;
		// Clamps only the top: an adjustment of +20 at 90 ends at 100, while negative totals pass
		// through.
		if (!(curHealth <= maxHealth))
		{
			curHealth = maxHealth;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "EnemyBullet")
		{
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	public virtual IEnumerator over()
	{
		if (SniperMan4.killing4 < 2 && SniperMan4.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else if (SniperMan4.killing4 < 2 && SniperMan4.time_End)
		{
			yield return new WaitForSeconds(1f);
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
