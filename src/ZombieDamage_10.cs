/*
 * Any damage while hitPoints is above zero destroys this object at once, sends a fixed 200 to
 * AddScore on the object named "Sniper_10", and, if deadReplacement is set, spawns it at GOPos
 * with this body's motion.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieDamage_10 : MonoBehaviour
{
	public float maximumHitPoints;

	public float hitPoints;

	public Rigidbody deadReplacement;

	public GameObject GOPos;

	public ZombieDamage_10()
	{
		this.maximumHitPoints = 100f;
		this.hitPoints = 100f;
	}

	public virtual void Start()
	{
	}

	public virtual void ApplyDamage(float damage)
	{
		// The damage amount is never subtracted, so hitPoints stays unchanged.
		if (!(this.hitPoints > 0))
		{
			return;
		}
		this.Replace((int)damage);
	}

	public virtual void Replace(int score)
	{
		GameObject.Find("Sniper_10").SendMessage("AddScore", 200);
		if (this.deadReplacement)
		{
			// GOPos must be assigned whenever deadReplacement is set.
			Rigidbody replacement = (Rigidbody)UnityEngine.Object.Instantiate(this.deadReplacement, this.GOPos.transform.position, this.GOPos.transform.rotation);
			replacement.rigidbody.velocity = this.rigidbody.velocity;
			replacement.angularVelocity = this.rigidbody.angularVelocity;
		}
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
