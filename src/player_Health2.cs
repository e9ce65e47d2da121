/*
 * Holds the player's health state and decides when this level ends; it draws no bar and takes no
 * damage. Update starts over() every frame. over() sets the shared EnemyFire.is_game_over flag 1.2
 * s after SniperMan2 reports no bullets with no kill made, at once when SniperMan2.alert is set,
 * and clears it otherwise. While the flag is set, Update saves the bullet count, stops the gun's
 * timer and swaps the gun for the game-over object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health2 : MonoBehaviour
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

	public player_Health2()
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
		bullets = SniperMan2.bulletUsed;
		StartCoroutine(over());
		if (EnemyFire.is_game_over)
		{
			PlayerPrefs.SetInt("bulletUsed", (int)bullets);
			// DontRequireReceiver lets the message pass without error if nothing on the gun
			// handles stopTimer.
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
			// Enemy bullets are removed on contact but lower no health here.
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	public virtual IEnumerator over()
	{
		// killing2 < 1 means an empty gun ends the level only before the first kill.
		if (SniperMan2.killing2 < 1 && SniperMan2.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else if (SniperMan2.alert)
		{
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
