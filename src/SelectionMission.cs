/// <summary>
/// City screen: a click on city1 opens the SelectLevel scene; Escape on Android returns to
/// MainMenu.
/// </summary>
[System.Serializable]
public class SelectionMission : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture city1;

	public UnityEngine.AudioClip buttonClick;

	public virtual void Start()
	{
		// "ON" == 0 means sound on, 1 off; other values leave the audio source untouched.
		System.Boolean flag = UnityEngine.PlayerPrefs.GetInt("ON") == 0;
		if (flag)
		{
			this.audio.Play();
		}
		else
		{
			System.Boolean flag2 = UnityEngine.PlayerPrefs.GetInt("ON") == 1;
			if (flag2)
			{
				this.audio.Stop();
			}
		}
	}

	public virtual void Update()
	{
		System.Boolean flag = UnityEngine.Input.GetMouseButtonDown(0);
		if (flag)
		{
			System.Boolean flag2 = this.city1.HitTest(UnityEngine.Input.mousePosition);
			if (flag2)
			{
				// The click sound is asked for after LoadLevel, which takes effect at the end of
				// the frame, so the sound may be cut off by the scene change.
				UnityEngine.Application.LoadLevel("SelectLevel");
				System.Boolean flag3 = UnityEngine.PlayerPrefs.GetInt("ON") == 0;
				if (flag3)
				{
					this.audio.PlayOneShot(this.buttonClick);
				}
			}
		}
		System.Boolean flag4 = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android;
		if (flag4)
		{
			System.Boolean flag5 = UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape);
			if (flag5)
			{
				System.Collections.IEnumerator routine = this.level_to_load();
				base.StartCoroutine_Auto(routine);
			}
		}
	}

	public virtual System.Collections.IEnumerator level_to_load()
	{
		System.Single s = 0.2f;
		object o = new UnityEngine.WaitForSeconds(s);
		yield return (object)o;
		UnityEngine.Application.LoadLevel("MainMenu");
	}

	public virtual void Main()
	{
	}
}
