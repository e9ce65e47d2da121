/*
 * Tracks the player's health in a static field that other scripts read, draws it as a scaled bar
 * and handles a limited med kit used by touch. Each Update starts the over coroutine, which sets
 * EnemyFire.is_game_over after a delay when health is zero or bullets run out while fewer than 8
 * kills are counted, and clears it otherwise. Once the flag is set, Update saves the bullet count,
 * stops the gun and shows the game-over object. Enemy bullets that hit the player take 6 health
 * and flash a blood overlay for 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Nplayer_Health5 : MonoBehaviour {

	public float maxHealth = 100;
	/// <summary>
	/// Static, so every instance and other scripts share one value, and it survives scene loads;
	/// Start resets it to 100.
	/// </summary>
	public static float curHealth = 100;
	
	public GUIStyle bgImage;
	public GUIStyle fgImage;
	private float x,y;
	private Vector2 resolution;
	public GameObject gameOver;
	public GameObject sniperGun;
	
	public GUITexture blood;
	public GUITexture med_kit;
	public int total_kit = 2;
	public GUIText kit_text;
	public int kit_left;
	public static object kit_used ;
	private object bullets;
	
	public AudioClip BoxOpen;
	public AudioClip[] hitSound;
	
	public bool isKilled;

	public virtual void  Start (){
		PlayerPrefs.SetInt("kitUsed", 0);
		resolution = new Vector2(Screen.width, Screen.height);
		// Scale factors against a 1280x800 layout; for example 1920x1200 gives 1.5 for both.
		x = Screen.width / 1280.0f;
		y = Screen.height / 800.0f;
		curHealth = 100;
		kit_left = total_kit;
		kit_text.text = "" + kit_left;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;
		
	}

	public virtual void  Update (){
	
		bullets = NSniperMan5.bulletUsed;
		med_kit.active = true;
		// The medic animation prompts for a kit once health is 30 or below and at least one kit is
		// left.
		if (curHealth <= 30 && kit_left > 0 ){
			med_kit.animation.Play("Medic");
		}
		
		// Started every frame; the last branch of over runs at once and clears the game-over flag
		// unless a losing condition holds.
		StartCoroutine( this.over());
		if (EnemyFire.is_game_over){
			curHealth = 0;
			Debug.Log("EnemyFire" + EnemyFire.is_game_over);
			// The cast unboxes the stored object and throws if it is not a boxed int.
			PlayerPrefs.SetInt("bulletUsed", (int)bullets );
			sniperGun.SendMessage ("stopTimer",SendMessageOptions.DontRequireReceiver );
			gameOver.active = true;
			sniperGun.active = false;
		}
		if (curHealth >= 100)
			curHealth = 100;
		
		
		
		if (Screen.width != resolution.x || Screen.height != resolution.y) {
			resolution = new Vector2(Screen.width, Screen.height);
			x = resolution.x / 1280.0f;
			y = resolution.y / 800.0f;
		}
		
		
		if( Input.touchCount > 0){
			foreach (Touch touch in Input.touches){
				if( touch.phase == TouchPhase.Began){
					if( med_kit.HitTest(touch.position)){
					}
				}else if(touch.phase == TouchPhase.Ended){
					// A kit is spent only when a touch is released over the icon, the game is not
					// over, kits remain and health is below 100.
					if( med_kit.HitTest(touch.position) && !EnemyFire.is_game_over && kit_left > 0 && curHealth < 100){
						
						curHealth = 100;
						kit_left--;
						kit_text.text = "" + kit_left;
						// For example, with total_kit 2 and kit_left 1 this is 1, which is saved
						// under "kitUsed".
						kit_used = total_kit - kit_left ;
						Debug.Log("kit_used"+ kit_used);
						if ((int)kit_used == 0)
						PlayerPrefs.SetInt("kitUsed", 0);
						else
						PlayerPrefs.SetInt("kitUsed", (int)kit_used );
						// Sounds play only while the "ON" preference is 0.
						if (PlayerPrefs.GetInt("ON") == 0)
							audio.PlayOneShot(BoxOpen);
						med_kit.animation.Stop();
						med_kit.transform.localScale = new Vector3(0.098f, 0.15f, 1.0f);
					}
				}
			}
		}
	}
	
	
	
	public virtual void  OnGUI (){
		if(EnemyFire.is_game_over)
			return;
		GUI.Box(new Rect(480 * x, 13 * y, 340 * x , 35 * y),"", bgImage);
      	 // The width 340/(maxHealth/curHealth) is 340*curHealth/maxHealth; at 70 of 100 health it
      	 // is 238 before scaling, and at 0 health the division gives infinity, so the width is 0.
      	 GUI.Box(new Rect(480 * x, 13 * y, (340/(maxHealth/curHealth)) * x , 35  * y),curHealth+"/"+maxHealth, fgImage);
	}
	
	public virtual void  AddjustCurrentHealth ( float adj  ){
		curHealth += adj;
		if(curHealth >maxHealth)
			curHealth = maxHealth;
	}
	
	/// <summary>
	/// As a coroutine, the collision handler can wait before it hides the blood overlay again.
	/// </summary>
	public virtual IEnumerator  OnCollisionEnter ( Collision collision  ){
		if(collision.gameObject.tag == "EnemyBullet") {
			AddjustCurrentHealth(-6);
			Destroy (collision.gameObject);
			blood.active = true;
			// The integer Random.Range excludes its upper bound, so any clip in the array can be
			// picked.
			AudioClip play = hitSound[Random.Range(0,hitSound.Length)];
			if (PlayerPrefs.GetInt("ON") == 0)
				audio.PlayOneShot(play);
			yield return new WaitForSeconds (0.3f);
			blood.active = false;
		}
	}
	
	public virtual IEnumerator over (){
		// Once 8 or more kills are counted, neither losing branch applies.
		if(NSniperMan5.killingN5 < 8 && curHealth <= 0){
		med_kit.active = false;
		curHealth= 0;
		yield return new WaitForSeconds (1.0f);
		EnemyFire.is_game_over = true;
		Debug.Log(EnemyFire.is_game_over);
	
		}else if(NSniperMan5.killingN5 < 8 && NSniperMan5.zeroBullet){
		yield return new WaitForSeconds (1.2f);
		EnemyFire.is_game_over = true;
		
		}else
		EnemyFire.is_game_over = false;
		
	}
	public virtual void  Main (){}
}
