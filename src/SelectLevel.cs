/// <summary>
/// Runs a touch-driven level picker built from four GUITexture buttons (load, home, back, next) and
/// an array of level GameObjects, of which levels[i] is the one meant to be visible. On a touch's
/// Began phase the first button hit switches to its pressed texture, and on Ended the button's
/// action runs and all four buttons go back to idle. Back and next start coroutines that step i by
/// one, hide the old entry, wait half a second, show the new one and call lock_unlock, which shows
/// lockedImg when i is past the unlocked count. When the static mission_no flag is set, Start runs
/// arrange_level, which jumps straight to the index stored under the "counterStrike" key. The
/// PlayerPrefs value "ON" decides whether music and click sounds play: 0 plays, 1 stops.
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
	/// Each of the four selector arrays holds the idle texture at index 0 and the pressed texture
	/// at index 1, so each needs at least two entries.
	/// </summary>
	public UnityEngine.Texture2D[] loadSelectors;

	public UnityEngine.Texture2D[] homeSelectors;

	public UnityEngine.Texture2D[] backSelectors;

	public UnityEngine.Texture2D[] nextSelectors;

	public UnityEngine.AudioClip button_click;

	/// <summary>
	/// One GameObject per selectable level; the index into this array doubles as the scene number
	/// minus one when loading.
	/// </summary>
	public UnityEngine.GameObject[] levels;

	/// <summary>
	/// Index of the level currently shown; the next and back buttons keep it within 0 to
	/// levels.Length - 1.
	/// </summary>
	public System.Int32 i;

	/// <summary>
	/// Highest level index that may be loaded; it is read from PlayerPrefs "unlocked", so a missing
	/// key gives 0 and only the first level can be opened.
	/// </summary>
	public System.Int32 unlocked;

	/// <summary>
	/// Static, so its value is shared by every instance and is not reset when this scene loads
	/// again; Start reads it to decide whether to jump to the saved level.
	/// </summary>
	[System.NonSerialized()]
	public static System.Boolean mission_no;

	public virtual void Start()
	{
		// WaitForSeconds counts scaled time, so the half-second waits in the transition coroutines
		// would not finish if a previous scene had left timeScale at 0.
		UnityEngine.Time.timeScale = 1;
		UnityEngine.Debug.Log(mission_no);
		this.unlocked = UnityEngine.PlayerPrefs.GetInt("unlocked");
		// Without the flag no level is activated here, and the scene keeps whichever level objects
		// it already had active.
		if (mission_no)
		{
			base.StartCoroutine_Auto(this.arrange_level());
		}
		// Values of "ON" other than 0 or 1 leave the audio source in its current state.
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

	public virtual void Update()
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
			{
				base.StartCoroutine_Auto(this.level_to_load());
			}
		}
		if (UnityEngine.Input.touchCount > 0)
		{
			// Every touch is handled on its own, so two fingers can press or release different
			// buttons in the same frame.
			foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
			{
				if (touch.phase == UnityEngine.TouchPhase.Began)
				{
					if (this.load.HitTest(touch.position))
					{
						if (UnityEngine.PlayerPrefs.GetInt("ON") == 0)
						{
							this.audio.PlayOneShot(this.button_click);
						}
						this.load.texture = this.loadSelectors[1];
					}
					else
					{
						if (this.home.HitTest(touch.position))
						{
							if (UnityEngine.PlayerPrefs.GetInt("ON") == 0)
							{
								this.audio.PlayOneShot(this.button_click);
							}
							this.home.texture = this.homeSelectors[1];
						}
						else
						{
							if (this.back.HitTest(touch.position))
							{
								if (UnityEngine.PlayerPrefs.GetInt("ON") == 0)
								{
									this.audio.PlayOneShot(this.button_click);
								}
								this.back.texture = this.backSelectors[1];
							}
							else
							{
								if (this.next.HitTest(touch.position))
								{
									if (UnityEngine.PlayerPrefs.GetInt("ON") == 0)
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
					// Moved or stationary touches are ignored; only the release triggers an
					// action.
					if (touch.phase == UnityEngine.TouchPhase.Ended)
					{
						if (this.load.HitTest(touch.position))
						{
							// A locked level cannot be loaded; for example, with unlocked = 3 and
							// i = 4, releasing on load does nothing apart from the texture reset
							// below.
							if (this.i <= this.unlocked)
							{
								// Scene names are one-based: i = 0 loads "counterStrike1" and i =
								// 2 loads "counterStrike3".
								UnityEngine.Application.LoadLevel("counterStrike" + (this.i + 1));
								this.loading.active = true;
							}
						}
						else
						{
							if (this.home.HitTest(touch.position))
							{
								UnityEngine.Application.LoadLevel("MainMenu");
							}
							else
							{
								if (this.back.HitTest(touch.position))
								{
									base.StartCoroutine_Auto(this.prev_Mission());
								}
								else
								{
									if (this.next.HitTest(touch.position))
									{
										base.StartCoroutine_Auto(this.next_Misssion());
									}
								}
							}
						}
						// All four textures are reset on any release, including one that lands on
						// no button, so a finger dragged off a button still clears its pressed
						// look.
						this.load.texture = this.loadSelectors[0];
						this.home.texture = this.homeSelectors[0];
						this.back.texture = this.backSelectors[0];
						this.next.texture = this.nextSelectors[0];
					}
				}
			}
		}
	}

	/// <summary>
	/// The 0.2 second delay comes before the main menu loads; the Escape handler in Update uses it.
	/// </summary>
	public virtual System.Collections.IEnumerator level_to_load()
	{
		yield return new UnityEngine.WaitForSeconds(0.2f);
		UnityEngine.Application.LoadLevel("MainMenu");
	}

	public virtual System.Collections.IEnumerator next_Misssion()
	{
		// The guard ensures that i + 1 is a valid index; with 16 levels, i can rise no higher than
		// 15.
		if (this.i <= this.levels.Length - 2)
		{
			this.i++;
			// The old entry is hidden and the lock image cleared at once, so nothing shows during
			// the half-second gap until the new level appears and its lock state is recomputed.
			this.levels[this.i - 1].active = false;
			this.lockedImg.active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
			this.lock_unlock();
		}
	}

	public virtual System.Collections.IEnumerator prev_Mission()
	{
		// Stops i from going below 0; the previous entry at i + 1 is hidden before the wait.
		if (this.i >= 1)
		{
			this.i--;
			this.levels[this.i + 1].active = false;
			this.lockedImg.active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
			this.lock_unlock();
		}
	}

	public virtual System.Collections.IEnumerator arrange_level()
	{
		// Each branch for a stored value n sets i to n, hides levels 0 through n - 1, waits half a
		// second and shows levels[n]. Stored values outside 0 to 15 change nothing. A missing key
		// reads as 0 and shows levels[i] at its current value. levels must hold at least n + 1
		// entries for the branch that runs.
		int savedLevel = UnityEngine.PlayerPrefs.GetInt("counterStrike");
		if (savedLevel == 0)
		{
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 1)
		{
			// This branch increments i instead of assigning 1, so it reaches index 1 only when i
			// starts at 0.
			this.i++;
			this.levels[this.i - 1].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 2)
		{
			this.i = 2;
			this.levels[this.i - 1].active = false;
			this.levels[this.i - 2].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 3)
		{
			this.i = 3;
			this.levels[this.i - 1].active = false;
			this.levels[this.i - 2].active = false;
			this.levels[this.i - 3].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 4)
		{
			this.i = 4;
			this.levels[this.i - 1].active = false;
			this.levels[this.i - 2].active = false;
			this.levels[this.i - 3].active = false;
			this.levels[this.i - 4].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 5)
		{
			this.i = 5;
			this.levels[this.i - 1].active = false;
			this.levels[this.i - 2].active = false;
			this.levels[this.i - 3].active = false;
			this.levels[this.i - 4].active = false;
			this.levels[(this.i - 5)].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 6)
		{
			this.i = 6;
			this.levels[this.i - 1].active = false;
			this.levels[this.i - 2].active = false;
			this.levels[this.i - 3].active = false;
			this.levels[this.i - 4].active = false;
			this.levels[(this.i - 5)].active = false;
			this.levels[(this.i - 6)].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 7)
		{
			this.i = 7;
			this.levels[this.i - 1].active = false;
			this.levels[this.i - 2].active = false;
			this.levels[this.i - 3].active = false;
			this.levels[this.i - 4].active = false;
			this.levels[(this.i - 5)].active = false;
			this.levels[(this.i - 6)].active = false;
			this.levels[(this.i - 7)].active = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 8)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 9)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 10)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 11)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 12)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 13)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 14)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
		else if (savedLevel == 15)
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
			yield return new UnityEngine.WaitForSeconds(0.5f);
			this.levels[this.i].active = true;
		}
	}

	/// <summary>
	/// Compares the shown index with the unlocked count. For example, with unlocked = 3, i = 4
	/// shows the lock image and i = 3 hides it. arrange_level does not call this method, so the
	/// lock image reflects the saved jump only after the next back or next step.
	/// </summary>
	public virtual void lock_unlock()
	{
		if (this.i > this.unlocked)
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
