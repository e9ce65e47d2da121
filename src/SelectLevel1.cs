/*
 * Level select screen: it reads the highest unlocked index, reveals levels 0 through that index
 * every frame, and on a click saves the index as "level" and loads "GameInfo". On Android the back
 * key loads MainMenu after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectLevel1 : MonoBehaviour {
	public GameObject[] Info;
	public GameObject[] lockedImg;
	public AudioClip button_click ;
	public AudioClip swaping;
	public GUITexture[] levels;
	public int unlocked;

	public virtual void  Start (){
		// WaitForSeconds follows timeScale, so the delayed load in level_to_load would stall if
		// time stayed frozen.
		Time.timeScale = 1;
		unlocked = PlayerPrefs.GetInt("unlocked");
		Debug.Log(unlocked);
		if (PlayerPrefs.GetInt("ON") == 0){
			audio.Play();
			audio.PlayOneShot(swaping);
		}
		else if (PlayerPrefs.GetInt("ON") == 1)
			audio.Stop();
	}
	
	public virtual void  Update (){
		lock_unlock();
		// GetKey is true on every frame the key is held, so a new load coroutine starts on each of
		// those frames.
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)){
			StartCoroutine(level_to_load());
		}

	}
	
	public virtual void  lock_unlock (){		
		// The bound is inclusive, so unlocked 0 shows one level, and both arrays need at least
		// unlocked+1 entries.
		for (var i = 0; i <= unlocked; i++){
					lockedImg[i].active = false;
					levels[i].active = true;
					if (Input.GetMouseButtonDown(0) && levels[i].HitTest(Input.mousePosition)){
					Debug.Log("hit  = "+ i);
						PlayerPrefs.SetInt("level", i);
						Application.LoadLevel("GameInfo");
					}

		}

	}
	
	public virtual IEnumerator  level_to_load (){
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel("MainMenu");
	}
	public virtual void  Main (){}
}
