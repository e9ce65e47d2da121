/*
 * Runs the same patrol, turn and death cycle for a second enemy type. Update walks between point1
 * and point2 until callRotate sets hit or hitCount sets die. The death block then credits the kill
 * through getData, stops the Rotate schedule, plays the held death clip and sets the static flags
 * done2 and hit_before_bus, which every Enemy2 shares. Awake sets nothing, so ME must already hold
 * a Transform when Start reads it.
 */
using UnityEngine;

[System.Serializable]
public class Enemy2:MonoBehaviour
{
	public  GameObject lazer_Pref;
	public  float fireRate=0.5f;
	public  float nextShot=0.01f;
	public  Transform target;
	public  float moveSpeed=2;
	public  float rotationSpeed=1;
	public  Transform ME;
	public  object getIntial;
	public  float speed=10;
	private Vector3 dir;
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
	public static  bool done2;
	public  int dieCounter ;
	/// <summary>
	/// Idle seconds at the current patrol end, shared by both ends and zeroed each time it reaches
	/// 3.
	/// </summary>
	private float timer=0;
	[System.NonSerializedAttribute]
	public static  bool hit_before_bus;
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		GameObject goEnemyTarget2 = GameObject.FindGameObjectWithTag("Player");
		target = goEnemyTarget2.transform;
		getIntial = ME.rotation;
		ready = true;
		die = false;
		dieCounter = 0;
		done2 = false;
		hit_before_bus = false;
	}

	public virtual void Update()
	{
		if(!hit && !die)
		{
			move();
		}
		// Runs once per death: clearing once stops repeats, and done2 keeps hitCount from
		// re-arming it.
		if(once==true && die==true)
		{
			getData();
			CancelInvoke("Rotate");
			animation.wrapMode = WrapMode.ClampForever;
			animation.Play("AimDeath");
			animation["AimDeath"].speed=0.8f;
			once = false;
			done2 = true;
			hit_before_bus = true;
			Debug.Log("Enemy2DIE");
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
		animation["WalkForwardNoGun"].speed=0.7f;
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
			animation["WalkForwardNoGun"].speed=0.7f;
			ME.rotation = point2.transform.rotation;
			transform.position = Vector3.MoveTowards (transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
		}

		if (transform.position== point2.transform.position )
		{
			// Reaching point2 sets point1's rotation to a 20 degree yaw, and the walk back copies
			// it onto the enemy, so point1's own starting rotation is used only on the first leg.
			point1.transform.eulerAngles = new Vector3(0,20,0);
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

	public virtual void alertEnemy()
	{
	}
	public virtual void callRotate()
	{
		hit = true;
		// Rotate is scheduled only while die is unset; setting hit alone already ends patrol in
		// Update.
		if(die==false &&once==false)
			InvokeRepeating("Rotate",0.01f,0.01f);
	}
	public virtual void hitCount()
	{
		Debug.Log("RECEIVE");
		// Every hit is logged, but death is armed only while no Enemy2 has died since the last
		// Start.
		if(done2==false)
		{
			die = true;
			once = true;
		}
	}
	public virtual void getData()
	{
	
		// Credits one kill to the loaded level's counter and saves it under the PlayerPrefs key
		// killed. In counterStrike9 with the counter at 4, it becomes 5 and 5 is saved. Level
		// names other than counterStrike1 to counterStrike10 change nothing.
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
