/*
 * Moves one enemy between two marker objects until it is alerted or killed. Update patrols through
 * move while neither hit nor die is set. callRotate sets hit and schedules Rotate to turn toward
 * the Player-tagged target. hitCount arms a death block that credits the kill through getData,
 * stops Rotate and plays the death clip. The static done1 flag is shared by every Enemy1.
 */
using UnityEngine;

[System.Serializable]
public class Enemy1:MonoBehaviour
{
	public  Transform target;
	public  float moveSpeed=2;
	public  float rotationSpeed=1;
	public  Transform ME;
	public  object getIntial;
	public  float speed=10;
	private Vector3 dir;
	private float direction;
	public  bool hit;
	public  bool die = false;
	public  bool once = false;
	public  bool ready = false;
	public  GameObject point1;
	public  GameObject point2;
	[System.NonSerializedAttribute]
	public static  bool done1;
	public  int dieCounter ;
	/// <summary>
	/// Seconds idled at the current patrol end; both ends share it, and it returns to zero when it
	/// reaches 3.
	/// </summary>
	private float timer=0;
	public virtual void Awake()
	{
		ME = this.transform;
	}

	public virtual void Start()
	{
		// The scene needs an object tagged Player, or the next line has no object to read.
		GameObject goEnemyTarget1 = GameObject.FindGameObjectWithTag("Player");
		target = goEnemyTarget1.transform;
		getIntial = ME.rotation;
		ready = true;
		die = false;
		dieCounter = 0;
		done1 = false;
	}

	/// <summary>
	/// Patrol runs only until callRotate sets hit or hitCount sets die; the death block runs once
	/// because it clears once straight away.
	/// </summary>
	public virtual void Update()
	{
		if(!hit && !die)
		{
			move();
		}
		if(once==true && die==true)
		{
			getData();
			CancelInvoke("Rotate");
			// ClampForever holds the death clip's last frame instead of looping it.
			animation.wrapMode = WrapMode.ClampForever;
			animation.Play("AimDeath");
			animation["AimDeath"].speed=1.0f;
			once = false;
			done1 = true;
			Debug.Log("Enemy1DIE");

			
		}
	}

	/// <summary>
	/// With ready true the enemy walks to point1, with ready false to point2; at either end it
	/// idles 3 seconds, then ready flips. At moveSpeed 2 and 60 frames per second each step is
	/// about 0.033 units, so 10 units take 5 seconds.
	/// </summary>
	public virtual void move()
	{
		animation.wrapMode = WrapMode.Loop;
		animation.Play("WalkForwardNoGun");
		animation["WalkForwardNoGun"].speed=0.7f;
		if(ready== true)
		{
			ME.rotation = point1.transform.rotation;
			transform.position = Vector3.MoveTowards (transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
		}

		// MoveTowards never overshoots, so the enemy lands exactly on the marker and this check
		// can pass.
		if (transform.position== point1.transform.position )
		{
			animation.Play("Idle1");
			timer+= Time.deltaTime;
			if(!(timer<3))
			{
				ready = false;
				timer = 0;
			}
		}

		if(ready==false)
		{
			animation.Play("WalkForwardNoGun");
			animation["WalkForwardNoGun"].speed=0.7f;
			ME.rotation = point2.transform.rotation;
			transform.position = Vector3.MoveTowards (transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
		}

		if (transform.position== point2.transform.position )
		{
			animation.Play("Idle1");
			timer+= Time.deltaTime;
			if(!(timer<3))
			{
				ready =true;
				timer = 0;
			}
		}

	}

	/// <summary>
	/// Runs every 0.01 seconds once callRotate schedules it. Each call Slerps by rotationSpeed
	/// times the frame time, so at rotationSpeed 1 and a 0.02 second frame it closes 2 percent of
	/// the remaining angle.
	/// </summary>
	public virtual void Rotate()
	{
		if(die==false)
		{
			ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position),rotationSpeed*Time.deltaTime);
		}
		dir = (target.position- transform.position).normalized;
		// Dot of two unit vectors: 1 when facing the player exactly, 0 when side-on, -1 when
		// facing away.
		direction = Vector3.Dot(dir,transform.forward );
		animation.Play("ShootStraight");
		animation["ShootStraight"].speed=0.5f;
	}
	public virtual void callRotate()
	{
		hit = true;
		if(die==false &&once==false)
			InvokeRepeating("Rotate",0.01f,0.01f);
	}
	public virtual void hitCount()
	{
		if(done1==false)
		{
			die = true;
			once = true;
		}
	}
	public virtual void getData()
	{
		// Credits one kill to the counter of the loaded level and saves it under the PlayerPrefs
		// key killed. In counterStrike3 with the counter at 2, it becomes 3 and 3 is saved. Level
		// names other than counterStrike1 to counterStrike8 change nothing.
		string levelName = Application.loadedLevelName;
		Debug.Log("name" + levelName);
		string s1;
		if((s1 = levelName) != null)
		{
			if(s1 == "counterStrike1")
			{
				Sniper.killing1++;
				Debug.Log("killings" + Sniper.killing1);
				PlayerPrefs.SetInt("killed",Sniper.killing1);
				Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
			}
			else
			{
				if(s1 == "counterStrike2")
				{
					SniperMan2.killing2++;
					Debug.Log("killings" + SniperMan2.killing2);
					PlayerPrefs.SetInt("killed",SniperMan2.killing2);
					Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
				}
				else
				{
					if(s1 == "counterStrike3")
					{
						SniperMan3.killing3++;
						Debug.Log("killings" + SniperMan3.killing3);
						PlayerPrefs.SetInt("killed",SniperMan3.killing3);
						Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
					}
					else
					{
						if(s1 == "counterStrike4")
						{
							SniperMan4.killing4++;
							Debug.Log("killings" + SniperMan4.killing4);
							PlayerPrefs.SetInt("killed",SniperMan4.killing4);
							Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
						}
						else
						{
							if(s1 == "counterStrike5")
							{
								SniperMan5.killing5++;
								Debug.Log("killings" + SniperMan5.killing5);
								PlayerPrefs.SetInt("killed",SniperMan5.killing5);
								Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
							}
							else
							{
								if(s1 == "counterStrike6")
								{
									SniperMan6.killing6++;
									Debug.Log("killings" + SniperMan6.killing6);
									PlayerPrefs.SetInt("killed",SniperMan6.killing6);
									Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
								}
								else
								{
									if(s1 == "counterStrike7")
									{
										SniperMan7.killing7++;
										Debug.Log("killings" + SniperMan7.killing7);
										PlayerPrefs.SetInt("killed",SniperMan7.killing7);
										Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
									}
									else
									{
										if(s1 == "counterStrike8")
										{
											SniperMan8.killing8++;
											Debug.Log("killings" + SniperMan8.killing8);
											PlayerPrefs.SetInt("killed",SniperMan8.killing8);
											Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
										}
									}
								}
							}
						}
					}
				}
			}

		}
	}
	public virtual void Main()
	{
	}
}
