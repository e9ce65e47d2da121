/// <summary>
/// Mission picker: pages through the levels array one entry at a time, shows lockedImg on entries
/// past the saved "unlocked" index, and loads scene "counterStrike" + (i + 1) for the chosen one.
/// </summary>
[System.Serializable]
public class SelectLevel : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture load;

	public UnityEngine.GUITexture next;

	public UnityEngine.GUITexture back;

	public UnityEngine.GUITexture home;

	public UnityEngine.GUITexture loading;

	public UnityEngine.GUITexture lockedImg;

	/// <summary>
	/// Each selector array needs at least two textures: index 0 is the idle look, index 1 the
	/// pressed look set on touch-began.
	/// </summary>
	public UnityEngine.Texture2D[] loadSelectors;

	public UnityEngine.Texture2D[] homeSelectors;

	public UnityEngine.Texture2D[] backSelectors;

	public UnityEngine.Texture2D[] nextSelectors;

	public UnityEngine.AudioClip button_click;

	/// <summary>
	/// Index i of this array is the panel for the scene "counterStrike" + (i + 1); panels are
	/// toggled through the legacy active flag.
	/// </summary>
	public UnityEngine.GameObject[] levels;

	/// <summary>
	/// Index of the panel on show; next_Misssion and prev_Mission keep it within 0 .. levels.Length
	/// - 1.
	/// </summary>
	public System.Int32 i;

	/// <summary>
	/// Highest mission index the player may start; read from PlayerPrefs "unlocked", which reads as
	/// 0 when the key is absent, so only index 0 is open on a fresh save.
	/// </summary>
	public System.Int32 unlocked;

	/// <summary>
	/// Static, so it keeps its value across scene loads; arrange_level runs only when this is true
	/// on Start.
	/// </summary>
	[System.NonSerialized()]
	public static System.Boolean mission_no;

	/// <summary>
	/// Resets timeScale to 1 because a scene left while paused would otherwise leave every
	/// WaitForSeconds here stalled.
	/// </summary>
	public virtual void Start()
	{
		System.Boolean flag = true;
		UnityEngine.Time.timeScale = 1;
		UnityEngine.Debug.Log(mission_no as object);
		this.unlocked = UnityEngine.PlayerPrefs.GetInt("unlocked");
		// When mission_no is false, arrange_level never runs, so no panel is switched on by Start.
		if (mission_no == flag)
		{
			System.Collections.IEnumerator routine = this.arrange_level();
			base.StartCoroutine_Auto(routine);
		}
		// Sound rule used across these screens: "ON" == 0 means sound on, 1 means off; any other
		// value leaves the audio source as it is.
		if (UnityEngine.PlayerPrefs.GetInt("ON") == 0)
		{
			this.audio.Play();
		}
		else
		{
			if (UnityEngine.PlayerPrefs.GetInt("ON") == 1)
			{
				this.audio.Stop();
			}
		}
		UnityEngine.Debug.Log("PREF" + UnityEngine.PlayerPrefs.GetInt("counterStrike"));
	}

	/// <summary>
	/// Escape is polled with GetKey, not GetKeyDown, so a held key starts a new level_to_load
	/// coroutine every frame until the scene changes.
	/// </summary>
	public virtual void Update()
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			System.Boolean flag = UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape);
			if (flag)
			{
				System.Collections.IEnumerator routine = this.level_to_load();
				base.StartCoroutine_Auto(routine);
			}
		}
		System.Boolean flag2 = UnityEngine.Input.touchCount > 0;
		if (flag2)
		{
			System.Int32 num = 0;
			UnityEngine.Touch[] touches = UnityEngine.Input.touches;
			System.Int32 length = touches.Length;
			// Each touch is handled on its own: Began shows the pressed texture of the button
			// under it, Ended acts on the button under the lift point.
			while (num < length)
			{
				System.Boolean flag3 = touches[num].phase == UnityEngine.TouchPhase.Began;
				if (flag3)
				{
					// The buttons are tested in a fixed order, load, home, back, next, and only
					// the first hit counts, so overlapping buttons go to the earlier one.
					System.Boolean flag4 = this.load.HitTest(touches[num].position);
					if (flag4)
					{
						System.Boolean flag5 = UnityEngine.PlayerPrefs.GetInt("ON") == 0;
						if (flag5)
						{
							this.audio.PlayOneShot(this.button_click);
						}
						this.load.texture = this.loadSelectors[1];
					}
					else
					{
						System.Boolean flag6 = this.home.HitTest(touches[num].position);
						if (flag6)
						{
							System.Boolean flag7 = UnityEngine.PlayerPrefs.GetInt("ON") == 0;
							if (flag7)
							{
								this.audio.PlayOneShot(this.button_click);
							}
							this.home.texture = this.homeSelectors[1];
						}
						else
						{
							System.Boolean flag8 = this.back.HitTest(touches[num].position);
							if (flag8)
							{
								System.Boolean flag9 = UnityEngine.PlayerPrefs.GetInt("ON") == 0;
								if (flag9)
								{
									this.audio.PlayOneShot(this.button_click);
								}
								this.back.texture = this.backSelectors[1];
							}
							else
							{
								System.Boolean flag10 = this.next.HitTest(touches[num].position);
								if (flag10)
								{
									System.Boolean flag11 = UnityEngine.PlayerPrefs.GetInt("ON") == 0;
									if (flag11)
									{
										this.audio.PlayOneShot(this.button_click);
									}
									this.next.texture = this.nextSelectors[1];
								}
							}
						}
					}
				}
				else
				{
					System.Boolean flag12 = touches[num].phase == UnityEngine.TouchPhase.Ended;
					if (flag12)
					{
						System.Boolean flag13 = this.load.HitTest(touches[num].position);
						if (flag13)
						{
							// Starts only missions at or below the unlocked index; i = 2 with
							// unlocked = 1 does nothing, while i = 1 loads "counterStrike2".
							System.Boolean flag14 = this.i <= this.unlocked;
							if (flag14)
							{
								UnityEngine.Application.LoadLevel("counterStrike" + (this.i + 1));
								this.loading.active = true;
							}
						}
						else
						{
							System.Boolean flag15 = this.home.HitTest(touches[num].position);
							if (flag15)
							{
								UnityEngine.Application.LoadLevel("MainMenu");
							}
							else
							{
								System.Boolean flag16 = this.back.HitTest(touches[num].position);
								if (flag16)
								{
									System.Collections.IEnumerator routine2 = this.prev_Mission();
									base.StartCoroutine_Auto(routine2);
								}
								else
								{
									System.Boolean flag17 = this.next.HitTest(touches[num].position);
									if (flag17)
									{
										System.Collections.IEnumerator routine3 = this.next_Misssion();
										base.StartCoroutine_Auto(routine3);
									}
								}
							}
						}
						// Every Ended touch resets all four buttons to their idle texture, even
						// when it lands on none of them, so a finger dragged off a button still
						// clears its pressed look.
						this.load.texture = this.loadSelectors[0];
						this.home.texture = this.homeSelectors[0];
						this.back.texture = this.backSelectors[0];
						this.next.texture = this.nextSelectors[0];
					}
				}
				num++;
			}
		}
	}

	/// <summary>
	/// The 0.2 s wait gives a short pause before leaving for MainMenu.
	/// </summary>
	public virtual System.Collections.IEnumerator level_to_load()
	{
		System.Single s = 0.2f;
		object o = new UnityEngine.WaitForSeconds(s);
		yield return (object)o;
		UnityEngine.Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// The bound i &lt;= Length - 2 keeps i + 1 a valid index; with 5 panels, i = 3 moves to 4 and
	/// i = 4 does nothing.
	/// </summary>
	public virtual System.Collections.IEnumerator next_Misssion()
	{
		System.Boolean flag = this.i <= this.levels.Length - 2;
		if (flag)
		{
			// i moves before the wait, so a tap within the 0.5 s gap steps again from the new i
			// while the old panel is already hidden.
			this.i++;
			this.levels[this.i - 1].active = false;
			// The lock image is hidden during the wait and lock_unlock decides it again once the
			// new panel shows.
			this.lockedImg.active = false;
			System.Single s = 0.5f;
			object o = new UnityEngine.WaitForSeconds(s);
			yield return (object)o;
			this.levels[this.i].active = true;
			this.lock_unlock();
		}
	}

	public virtual System.Collections.IEnumerator prev_Mission()
	{
		// Stops at index 0; i is decremented before the wait, matching next_Misssion.
		System.Boolean flag = this.i >= 1;
		if (flag)
		{
			this.i--;
			this.levels[this.i + 1].active = false;
			this.lockedImg.active = false;
			System.Single s = 0.5f;
			object o = new UnityEngine.WaitForSeconds(s);
			yield return (object)o;
			this.levels[this.i].active = true;
			this.lock_unlock();
		}
	}

	/// <summary>
	/// Opens on the panel matching the saved "counterStrike" value n, for n from 0 to 15: sets i =
	/// n, hides panels 0 .. n - 1 and after 0.5 s shows panel n. Any other value shows nothing and
	/// leaves i unchanged.
	/// </summary>
	public virtual System.Collections.IEnumerator arrange_level()
	{
		// The levels array must hold more than n entries for n up to 15, or the indexing throws.
		System.Int32 num = UnityEngine.PlayerPrefs.GetInt("counterStrike");
		object o;
		System.Boolean flag = num == 0;
		if (flag)
		{
			// For 0, i is not reset, so panel i is shown with the i set in the Inspector.
			this.levels[this.i].active = true;
		}
		else
		{
			System.Boolean flag2 = num == 1;
			if (flag2)
			{
				// Unlike the other branches, i is incremented rather than set, so it ends at 1
				// only when i started at 0.
				this.i++;
				this.levels[this.i - 1].active = false;
				System.Single s = 0.5f;
				o = new UnityEngine.WaitForSeconds(s);
				yield return (object)o;
				this.levels[this.i].active = true;
			}
			else
			{
				System.Boolean flag4 = num == 2;
				if (flag4)
				{
					this.i = 2;
					this.levels[this.i - 1].active = false;
					this.levels[this.i - 2].active = false;
					System.Single s2 = 0.5f;
					o = new UnityEngine.WaitForSeconds(s2);
					yield return (object)o;
					this.levels[this.i].active = true;
				}
				else
				{
					System.Boolean flag6 = num == 3;
					if (flag6)
					{
						this.i = 3;
						this.levels[this.i - 1].active = false;
						this.levels[this.i - 2].active = false;
						this.levels[this.i - 3].active = false;
						System.Single s3 = 0.5f;
						o = new UnityEngine.WaitForSeconds(s3);
						yield return (object)o;
						this.levels[this.i].active = true;
					}
					else
					{
						System.Boolean flag8 = num == 4;
						if (flag8)
						{
							this.i = 4;
							this.levels[this.i - 1].active = false;
							this.levels[this.i - 2].active = false;
							this.levels[this.i - 3].active = false;
							this.levels[this.i - 4].active = false;
							System.Single s4 = 0.5f;
							o = new UnityEngine.WaitForSeconds(s4);
							yield return (object)o;
							this.levels[this.i].active = true;
						}
						else
						{
							System.Boolean flag10 = num == 5;
							if (flag10)
							{
								this.i = 5;
								this.levels[this.i - 1].active = false;
								this.levels[this.i - 2].active = false;
								this.levels[this.i - 3].active = false;
								this.levels[this.i - 4].active = false;
								this.levels[(this.i - 5)].active = false;
								System.Single s5 = 0.5f;
								o = new UnityEngine.WaitForSeconds(s5);
								yield return (object)o;
								this.levels[this.i].active = true;
							}
							else
							{
								System.Boolean flag12 = num == 6;
								if (flag12)
								{
									this.i = 6;
									this.levels[this.i - 1].active = false;
									this.levels[this.i - 2].active = false;
									this.levels[this.i - 3].active = false;
									this.levels[this.i - 4].active = false;
									this.levels[(this.i - 5)].active = false;
									this.levels[(this.i - 6)].active = false;
									System.Single s6 = 0.5f;
									o = new UnityEngine.WaitForSeconds(s6);
									yield return (object)o;
									this.levels[this.i].active = true;
								}
								else
								{
									System.Boolean flag14 = num == 7;
									if (flag14)
									{
										this.i = 7;
										this.levels[this.i - 1].active = false;
										this.levels[this.i - 2].active = false;
										this.levels[this.i - 3].active = false;
										this.levels[this.i - 4].active = false;
										this.levels[(this.i - 5)].active = false;
										this.levels[(this.i - 6)].active = false;
										this.levels[(this.i - 7)].active = false;
										System.Single s7 = 0.5f;
										o = new UnityEngine.WaitForSeconds(s7);
										yield return (object)o;
										this.levels[this.i].active = true;
									}
									else
									{
										System.Boolean flag16 = num == 8;
										if (flag16)
										{
											this.i = 8;
											this.levels[this.i - 1].active = false;
											this.levels[this.i - 2].active = false;
											this.levels[this.i - 3].active = false;
											this.levels[this.i - 4].active = false;
											this.levels[(this.i - 5)].active = false;
											this.levels[(this.i - 6)].active = false;
											this.levels[(this.i - 7)].active = false;
											this.levels[(this.i - 8)].active = false;
											System.Single s8 = 0.5f;
											o = new UnityEngine.WaitForSeconds(s8);
											yield return (object)o;
											this.levels[this.i].active = true;
										}
										else
										{
											System.Boolean flag18 = num == 9;
											if (flag18)
											{
												this.i = 9;
												this.levels[this.i - 1].active = false;
												this.levels[this.i - 2].active = false;
												this.levels[this.i - 3].active = false;
												this.levels[this.i - 4].active = false;
												this.levels[(this.i - 5)].active = false;
												this.levels[(this.i - 6)].active = false;
												this.levels[(this.i - 7)].active = false;
												this.levels[(this.i - 8)].active = false;
												this.levels[(this.i - 9)].active = false;
												System.Single s9 = 0.5f;
												o = new UnityEngine.WaitForSeconds(s9);
												yield return (object)o;
												this.levels[this.i].active = true;
											}
											else
											{
												System.Boolean flag20 = num == 10;
												if (flag20)
												{
													this.i = 10;
													this.levels[this.i - 1].active = false;
													this.levels[this.i - 2].active = false;
													this.levels[this.i - 3].active = false;
													this.levels[this.i - 4].active = false;
													this.levels[(this.i - 5)].active = false;
													this.levels[(this.i - 6)].active = false;
													this.levels[(this.i - 7)].active = false;
													this.levels[(this.i - 8)].active = false;
													this.levels[(this.i - 9)].active = false;
													this.levels[(this.i - 10)].active = false;
													System.Single s10 = 0.5f;
													o = new UnityEngine.WaitForSeconds(s10);
													yield return (object)o;
													this.levels[this.i].active = true;
												}
												else
												{
													System.Boolean flag22 = num == 11;
													if (flag22)
													{
														this.i = 11;
														this.levels[this.i - 1].active = false;
														this.levels[this.i - 2].active = false;
														this.levels[this.i - 3].active = false;
														this.levels[this.i - 4].active = false;
														this.levels[(this.i - 5)].active = false;
														this.levels[(this.i - 6)].active = false;
														this.levels[(this.i - 7)].active = false;
														this.levels[(this.i - 8)].active = false;
														this.levels[(this.i - 9)].active = false;
														this.levels[(this.i - 10)].active = false;
														this.levels[(this.i - 11)].active = false;
														System.Single s11 = 0.5f;
														o = new UnityEngine.WaitForSeconds(s11);
														yield return (object)o;
														this.levels[this.i].active = true;
													}
													else
													{
														System.Boolean flag24 = num == 12;
														if (flag24)
														{
															this.i = 12;
															this.levels[this.i - 1].active = false;
															this.levels[this.i - 2].active = false;
															this.levels[this.i - 3].active = false;
															this.levels[this.i - 4].active = false;
															this.levels[(this.i - 5)].active = false;
															this.levels[(this.i - 6)].active = false;
															this.levels[(this.i - 7)].active = false;
															this.levels[(this.i - 8)].active = false;
															this.levels[(this.i - 9)].active = false;
															this.levels[(this.i - 10)].active = false;
															this.levels[(this.i - 11)].active = false;
															this.levels[(this.i - 12)].active = false;
															System.Single s12 = 0.5f;
															o = new UnityEngine.WaitForSeconds(s12);
															yield return (object)o;
															this.levels[this.i].active = true;
														}
														else
														{
															System.Boolean flag26 = num == 13;
															if (flag26)
															{
																this.i = 13;
																this.levels[this.i - 1].active = false;
																this.levels[this.i - 2].active = false;
																this.levels[this.i - 3].active = false;
																this.levels[this.i - 4].active = false;
																this.levels[(this.i - 5)].active = false;
																this.levels[(this.i - 6)].active = false;
																this.levels[(this.i - 7)].active = false;
																this.levels[(this.i - 8)].active = false;
																this.levels[(this.i - 9)].active = false;
																this.levels[(this.i - 10)].active = false;
																this.levels[(this.i - 11)].active = false;
																this.levels[(this.i - 12)].active = false;
																this.levels[(this.i - 13)].active = false;
																System.Single s13 = 0.5f;
																o = new UnityEngine.WaitForSeconds(s13);
																yield return (object)o;
																this.levels[this.i].active = true;
															}
															else
															{
																System.Boolean flag28 = num == 14;
																if (flag28)
																{
																	this.i = 14;
																	this.levels[this.i - 1].active = false;
																	this.levels[this.i - 2].active = false;
																	this.levels[this.i - 3].active = false;
																	this.levels[this.i - 4].active = false;
																	this.levels[(this.i - 5)].active = false;
																	this.levels[(this.i - 6)].active = false;
																	this.levels[(this.i - 7)].active = false;
																	this.levels[(this.i - 8)].active = false;
																	this.levels[(this.i - 9)].active = false;
																	this.levels[(this.i - 10)].active = false;
																	this.levels[(this.i - 11)].active = false;
																	this.levels[(this.i - 12)].active = false;
																	this.levels[(this.i - 13)].active = false;
																	this.levels[(this.i - 14)].active = false;
																	System.Single s14 = 0.5f;
																	o = new UnityEngine.WaitForSeconds(s14);
																	yield return (object)o;
																	this.levels[this.i].active = true;
																}
																else
																{
																	System.Boolean flag30 = num == 15;
																	if (flag30)
																	{
																		this.i = 15;
																		this.levels[this.i - 1].active = false;
																		this.levels[this.i - 2].active = false;
																		this.levels[this.i - 3].active = false;
																		this.levels[this.i - 4].active = false;
																		this.levels[(this.i - 5)].active = false;
																		this.levels[(this.i - 6)].active = false;
																		this.levels[(this.i - 7)].active = false;
																		this.levels[(this.i - 8)].active = false;
																		this.levels[(this.i - 9)].active = false;
																		this.levels[(this.i - 10)].active = false;
																		this.levels[(this.i - 11)].active = false;
																		this.levels[(this.i - 12)].active = false;
																		this.levels[(this.i - 13)].active = false;
																		this.levels[(this.i - 14)].active = false;
																		this.levels[(this.i - 15)].active = false;
																		System.Single s15 = 0.5f;
																		o = new UnityEngine.WaitForSeconds(s15);
																		yield return (object)o;
																		this.levels[this.i].active = true;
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
					}
				}
			}
		}
	}

	/// <summary>
	/// Lock is shown exactly when the current index is past the unlocked one, e.g. i = 3, unlocked
	/// = 2 shows it.
	/// </summary>
	public virtual void lock_unlock()
	{
		System.Boolean flag = this.i > this.unlocked;
		if (flag)
		{
			this.lockedImg.active = true;
		}
		else
		{
			this.lockedImg.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
