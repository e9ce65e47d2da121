/*
 * Moves a projectile toward the point the main camera is aimed at and, when it strikes an enemy,
 * notifies the enemies standing near that one. Start fixes the target point by raycasting from the
 * camera and fills the enemy array by object name. Update then moves toward that point each frame.
 * A terrain hit spawns the explosion prefab. An enemy-tagged hit compares the struck enemy's
 * position with every array entry and sends callRotate to those closer than frndrange.
 */
using System;
using UnityEngine;

[Serializable]
public class missile : MonoBehaviour
{
	public float speed;

	public GameObject explossion;

	public int range;

	public object contact;

	public GameObject[] enemy;

	public string[] Etag;

	[NonSerialized]
	public static float frndDistance;

	public float frndrange;

	public missile()
	{
		speed = 1f;
		range = 1000;
		Etag = new string[5] { "enemy1", "enemy2", "enemy3", "enemy4", "enemy5" };
		frndrange = 100f;
	}

	public virtual void Start()
	{
		RaycastHit hitInfo = default(RaycastHit);
		// With nothing within range, contact is the ray's end at range, so the missile flies on.
		contact = Camera.main.transform.position + Camera.main.transform.forward * range;
		// A hit inside range, 1000 units by default, replaces the far point with the surface point
		// that was hit.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hitInfo, range))
		{
			contact = hitInfo.point;
		}
		// Looks up enemy1 to enemy5 and stores each one found at index 0 to 4, so the array needs
		// at least five slots.
		for (int i = 0; i <= 4; i++)
		{
			if (!(GameObject.Find("enemy" + (i + 1)) == null))
			{
				enemy[i] = GameObject.Find("enemy" + (i + 1));
				Debug.Log("" + enemy[i].tag);
			}
		}
	}

	public virtual void Update()
	{
		// With speed 1, Lerp returns contact itself, so the missile reaches the target in one
		// frame; 0.25 would close a quarter of the remaining gap each frame.
		base.transform.position = Vector3.Lerp(base.transform.position, (Vector3)contact, speed);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "terrain")
		{
			// Destroy takes effect at the end of the frame, so startexplosion and the rest of this
			// method still run.
			UnityEngine.Object.Destroy(base.gameObject);
			startexplosion();
		}
		GameObject hitEnemy = null;
		// Etag[i] is read for every enemy slot, so the array length must stay within Etag's five
		// entries.
		for (int i = 0; i < enemy.Length; i++)
		{
			if (collision.gameObject.tag == Etag[i])
			{
				UnityEngine.Object.Destroy(base.gameObject);
				hitEnemy = enemy[i];
				Debug.Log("hitedObject" + hitEnemy);
			}
		}
		// Runs only after an enemy-tagged hit. The struck enemy is at distance 0 from itself, so
		// it also receives callRotate.
		for (int j = 0; hitEnemy != null && j < enemy.Length; j++)
		{
			frndDistance = Vector3.Distance(hitEnemy.transform.position, enemy[j].transform.position);
			Debug.Log("distance" + frndDistance);
			if (!(frndDistance >= frndrange))
			{
				GameObject.Find("enemy" + (j + 1)).SendMessage("callRotate");
			}
		}
	}

	public virtual void startexplosion()
	{
		UnityEngine.Object.Instantiate(explossion, base.transform.position, base.transform.rotation);
	}

	public virtual void Main()
	{
	}
}
