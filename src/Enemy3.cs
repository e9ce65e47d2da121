/*
 * Runs the same patrol, turn and death cycle for a third enemy type and adds shootFire, which
 * spawns lazer_Pref while the enemy faces the player. Update walks between point1 and point2 until
 * callRotate sets hit or hitCount sets die. Rotate, scheduled by callRotate, turns toward the
 * Player-tagged target and refreshes direction, the value shootFire reads. The death block credits
 * the kill through getData and sets the static done3 shared by every Enemy3.
 */
using UnityEngine;

[System.Serializable]
public class Enemy3:MonoBehaviour
{
	public  GameObject lazer_Pref;
	public  float fireRate=0.5f;
	/// <summary>
	/// Earliest Time.time at which shootFire may fire; each shot moves it fireRate seconds ahead.
	/// </summary>
	public  float nextShot=0.01f;
	public  Transform target;
	public  float moveSpeed=2;
	public  float rotationSpeed=1;
	public  Transform ME;
	public  object getIntial;
	public  float speed=10;
	private Vector3 dir;
	/// <summary>
	/// Last dot product from Rotate; it stays 0 until Rotate runs, which keeps shootFire from
	/// firing.
	/// </summary>
	private float direction;
	public  bool hit;
	public  bool fire = false;
	public  bool die = false;
	public  bool once = false;
	public  GameObject hurdle;
	public  bool ready = false;
	public  GameObject point1;
	public  GameObject point2;
	public  GUITexture healthbar;
	[System.NonSerializedAttribute]
	public static  bool done3;
	public  int dieCounter ;
	private float timer=0;
	public virtual void Awake()
	{
		ME = transform;
	}

	public virtual void Start()
	{
		GameObject goEnemyTarget3 = GameObject.FindGameObjectWithTag("Player");
		target = goEnemyTarget3.transform;
		getIntial = ME.rotation;
		ready = true;
		die = false;
		dieCounter = 0;
		done3 = false;
	}

	public virtual void Update()
	{
		if(!hit && !die)
		{
			move();
		}
		if(once==true && die==true)
		{
			// Runs once per death: clearing once stops repeats, and done3 keeps hitCount from
			// re-arming it.
			getData();
			CancelInvoke("Rotate");
			animation.wrapMode = WrapMode.ClampForever;
			animation.Play("AimDeath");
			animation["AimDeath"].speed=0.6f;
			once = false;
			done3 = true;
			Debug.Log("Enemy3DIE");
		}
	}

	/// <summary>
	/// With ready true the enemy walks to point1, with ready false to point2; at either end it
	/// idles 3 seconds before ready flips.
	/// </summary>
	public virtual void move()
	{
		animation.wrapMode = WrapMode.Loop;
		animation.Play("WalkForwardNoGun");
		animation["WalkForwardNoGun"].speed=0.6f;
		if(ready== true)
		{
			ME.rotation = point1.transform.rotation;
			transform.position = Vector3.MoveTowards (transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
		}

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
			animation["WalkForwardNoGun"].speed=0.6f;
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
	/// Runs every 0.01 seconds once callRotate schedules it. Each Slerp closes rotationSpeed times
	/// the frame time of the remaining angle, which is 2 percent at rotationSpeed 1 and a 0.02
	/// second frame.
	/// </summary>
	public virtual void Rotate()
	{
		if(die==false)
		{
			ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position),rotationSpeed*Time.deltaTime);
		}
		dir = (target.position- transform.position).normalized;
		direction = Vector3.Dot(dir,transform.forward );
		animation.Play("ShootStraight");
		animation["ShootStraight"].speed=0.5f;
	}

	/// <summary>
	/// Fires only when direction is from 0.9999 to 1, meaning the enemy faces the player within
	/// about 0.8 degrees, and Time.time has reached nextShot. With fireRate 0.5, a shot at 4.0
	/// seconds sets nextShot to 4.5, so no shot comes sooner.
	/// </summary>
	public virtual void shootFire()
	{
		if(!(direction < 0.9999f) && !(direction>1) 
		   && !(Time.time<nextShot))
		{
			// Identity rotation means the projectile does not take on the enemy's facing.
			Instantiate(lazer_Pref,new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			nextShot = Time.time+ fireRate;
		}

	}

	public virtual void callRotate()
	{
		hit = true;
		if(die==false &&once==false)
			InvokeRepeating("Rotate",0.01f,0.01f);
	}
	public virtual void hitCount()
	{
		Debug.Log("RECEIVE");
		// Every hit is logged, but death is armed only while no Enemy3 has died since the last
		// Start.
		if(done3==false)
		{
			die = true;
			once = true;
		}
	}
	public virtual void getData()
	{

		// Credits one kill to the loaded level's counter and saves it under the PlayerPrefs key
		// killed. Level names other than counterStrike1 to counterStrike10 change nothing.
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
										else
										{
											if(s1 == "counterStrike9")
											{
												SniperMan9.killing9++;
												Debug.Log("killings" + SniperMan9.killing9);
												PlayerPrefs.SetInt("killed",SniperMan9.killing9);
												Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
											}
											else
											{
												if(s1 == "counterStrike10")
												{
													SniperMan10.killing10++;
													Debug.Log("killings" + SniperMan10.killing10);
													PlayerPrefs.SetInt("killed",SniperMan10.killing10);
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

		}


	}
	public virtual void Main()
	{
	}
}
