/// <summary>
/// Runs a mission-select screen: Start plays or stops music according to PlayerPrefs "ON". A left
/// click or tap on the city1 texture loads the SelectLevel scene and, when "ON" is 0, plays a click
/// sound. On Android, pressing Escape returns to MainMenu after 0.2 seconds.
/// </summary>
[System.Serializable]
public class SelectionMission : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture city1;

	public UnityEngine.AudioClip buttonClick;

	public virtual void Start()
	{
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
	}

	public virtual void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			if (this.city1.HitTest(UnityEngine.Input.mousePosition))
			{
				// The click sound is requested right after the scene load is requested, so whether
				// it is heard depends on the audio source lasting until the switch happens.
				UnityEngine.Application.LoadLevel("SelectLevel");
				if (UnityEngine.PlayerPrefs.GetInt("ON") == 0)
				{
					this.audio.PlayOneShot(this.buttonClick);
				}
			}
		}
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
			{
				base.StartCoroutine_Auto(this.level_to_load());
			}
		}
	}

	public virtual System.Collections.IEnumerator level_to_load()
	{
		yield return new UnityEngine.WaitForSeconds(0.2f);
		UnityEngine.Application.LoadLevel("MainMenu");
	}

	public virtual void Main()
	{
	}
}
