/*
 * Holds the player's health state and ends this level through over(), started on every Update.
 * over() sets the shared EnemyFire.is_game_over flag 1.2 s after SniperMan5 runs out of bullets
 * while Enemy_On_Car.hit_on_car is still false. It also sets the flag 1 s after
 * CollisionWall.missHit is set, and clears it otherwise. While the flag is set, Update stops the
 * gun's timer and shows the game-over object instead of the gun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health5 : MonoBehaviour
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

	public player_Health5()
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
		StartCoroutine(over());
		if (EnemyFire.is_game_over)
		{
			// The message is sent on every frame the flag stays set.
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
		// A hit on the car exempts the empty-gun loss, but a wall miss still ends the level
		// through the next branch.
		if (!Enemy_On_Car.hit_on_car && SniperMan5.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else if (CollisionWall.missHit)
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
