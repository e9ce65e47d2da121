/*
 * Tracks player health and ends the game through static flags shared with Sniper and EnemyFire.
 * Each frame Update runs the over coroutine, which sets EnemyFire.is_game_over after a delay if
 * there were no kills and bullets or time ran out. Once that flag is set, Update zeroes health,
 * saves the bullet count and replaces the sniper with the game-over object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class player_Health1 : MonoBehaviour
{
	public float maxHealth = 100;
	[NonSerialized]
	public static float curHealth = 100;
	private float x;
	private float y;
	private Vector2 resolution;
	public GameObject gameOver;
	public GameObject sniperGun;
	public int kit_left;
	[NonSerialized]
	public static object kit_used;
	private object bullets;

	public virtual void Start()
	{
		resolution = new Vector2(Screen.width, Screen.height);
		// Scale factors relative to a 1280 by 800 base, so a 1920-wide screen gives x = 1.5.
		x = Screen.width / 1280f;
		y = Screen.height / 800f;
		curHealth = 100;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
	}

	public virtual void Update()
	{
		bullets = Sniper.bulletUsed;
		StartCoroutine_Auto(over());
		if (EnemyFire.is_game_over)
		{
			curHealth = 0;
			PlayerPrefs.SetInt("bulletUsed", (int)bullets);
			sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
			gameOver.active = true;
			sniperGun.active = false;
		}
		if (curHealth >= 100)
		{
			curHealth = 100;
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
		if (EnemyFire.is_game_over)
		{
		}
	}

	public virtual void AddjustCurrentHealth(float adj)
	{
		curHealth += adj;
		if (curHealth <= maxHealth)
		{
		}
		else
		{
			// With maxHealth 100 and curHealth 90, adj 20 gives 110, which is clamped to 100.
			curHealth = maxHealth;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "EnemyBullet")
		{
			Destroy(collision.gameObject);
		}
	}

	public virtual bool CanGameOver()
	{
		return false;
	}

	public virtual IEnumerator over()
	{
		// If zeroBullet and time_End are both set, this branch runs and uses the 1.3 second delay.
		if (Sniper.killing1 < 1 && Sniper.zeroBullet)
		{
			yield return new WaitForSeconds(1.3f);
			EnemyFire.is_game_over = true;
		}
		else if (Sniper.killing1 < 1 && Sniper.time_End)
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
