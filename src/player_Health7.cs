/*
 * Holds the player's health state and ends this level through over(), started again on every
 * Update. While fewer than 3 kills are made, over() sets the shared EnemyFire.is_game_over flag
 * 1.2 s after SniperMan7 runs out of bullets, or 1 s after its time_End is set. Otherwise it
 * clears the flag. While the flag is set, Update saves the bullets used, stops the gun's timer and
 * shows the game-over object in place of the gun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health7 : MonoBehaviour
{
	public float maxHealth;

	[NonSerialized]
	public static float curHealth = 100f;

	private float x;

	private float y;

	private Vector2 resolution;

	public GameObject gameOver;

	public GameObject sniperGun;

	private object bullets;

	public bool isKilled;

	public player_Health7()
	{
		maxHealth = 100f;
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("kitUsed", 0);
		resolution = new Vector2(Screen.width, Screen.height);
		x = Screen.width / 1280f;
		y = Screen.height / 800f;
		curHealth = 100f;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;
	}

	public virtual void Update()
	{
		bullets = SniperMan7.bulletUsed;
		StartCoroutine(over());
		if (EnemyFire.is_game_over)
		{
			// Written on every frame the flag is set, so the stored count follows the latest
			// bulletUsed.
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
		// At 3 kills both loss branches are skipped and the flag stays false.
		if (SniperMan7.killing7 < 3 && SniperMan7.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else if (SniperMan7.killing7 < 3 && SniperMan7.time_End)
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
