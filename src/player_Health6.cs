/*
 * Holds the player's health state and ends this level through over(), which Update restarts every
 * frame. With fewer than 3 kills, over() sets the shared EnemyFire.is_game_over flag 1.2 s after
 * SniperMan6 runs out of bullets, or 1 s after its time_End is set. A CollisionWall.missHit sets
 * the flag after 1 s regardless of kills. Otherwise the flag is cleared. While it is set, Update
 * stops the gun's timer and swaps in the game-over object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health6 : MonoBehaviour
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

	public player_Health6()
	{
		maxHealth = 100f;
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("kitUsed", 0);
		resolution = new Vector2(Screen.width, Screen.height);
		x = Screen.width / 1280f;
		y = Screen.height / 800f;
		// Static, so a value from an earlier scene would persist without this reset.
		curHealth = 100f;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;
	}

	public virtual void Update()
	{
		bullets = SniperMan6.bulletUsed;
		StartCoroutine(over());
		if (EnemyFire.is_game_over)
		{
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
		// Branches are tested in order, so an empty gun with few kills takes the 1.2 s delay even
		// if a miss also occurred.
		if (SniperMan6.killing6 < 3 && SniperMan6.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else if (SniperMan6.killing6 < 3 && SniperMan6.time_End)
		{
			yield return new WaitForSeconds(1f);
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
