/*
 * Holds the player's health state and ends this level through over(), which Update starts every
 * frame. over() sets the shared EnemyFire.is_game_over flag 1.2 s after SniperMan3 reports no
 * bullets with fewer than 3 kills. It also sets the flag 1 s after BusStop.behind_Bus turns true,
 * and clears it otherwise. While the flag is set, Update stops the gun's timer and shows the
 * game-over object in the gun's place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class player_Health3 : MonoBehaviour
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

	public player_Health3()
	{
		maxHealth = 100f;
	}

	public virtual void Start()
	{
		// Clears the saved kit count, because PlayerPrefs values outlast the scene.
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
		bullets = SniperMan3.bulletUsed;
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
		// Enemy bullets are removed here without any health change.
		if (collision.gameObject.tag == "EnemyBullet")
		{
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	public virtual IEnumerator over()
	{
		// When both conditions hold, this branch is taken and the delay is 1.2 s.
		if (SniperMan3.killing3 < 3 && SniperMan3.zeroBullet)
		{
			yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}
		else if (BusStop.behind_Bus)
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
