/*
 * Shows the game-over screen. Start waits 2 seconds, spawns the Interstitial prefab loaded from
 * Resources, plays or stops audio according to the PlayerPrefs key ON, then freezes time. A touch
 * released on rePlay reloads the current scene, and one on quit loads MainMenu. Both restore time
 * and reset the enemy done flags first.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameOver : MonoBehaviour
{
    public GUITexture rePlay;

    public GUITexture quit;

    public GameObject Interstitial;

    public Texture2D[] rePlaySelectors;

    public Texture2D[] quitSelectors;

    public AudioClip button_click;

    public AudioClip bg_Music;

    public GameOver() {
    }

    public IEnumerator Start() {
        Interstitial = (GameObject)Resources.Load("Interstitial", typeof(GameObject));
        // WaitForSeconds uses scaled time, so this wait must finish before timeScale drops to 0
        // below.
        yield return new WaitForSeconds(2);
        Instantiate(Interstitial, Vector3.zero, Quaternion.identity);
        if (PlayerPrefs.GetInt("ON") == 0) {
            audio.Play();
            audio.PlayOneShot(bg_Music);
        } else {
            if (PlayerPrefs.GetInt("ON") == 1) {
                audio.Stop();
            }
        }
        Time.timeScale = 0;
    }

    public void Update() {
        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) {
                if (touch.phase == TouchPhase.Began) {
                    if (rePlay.HitTest(touch.position)) {
                        if (PlayerPrefs.GetInt("ON") == 0) {
                            audio.PlayOneShot(button_click);
                        }
                        rePlay.texture = rePlaySelectors[1];
                    } else if (quit.HitTest(touch.position)) {
                        if (PlayerPrefs.GetInt("ON") == 0) {
                            audio.PlayOneShot(button_click);
                        }
                        quit.texture = quitSelectors[1];
                    }
                } else {
                    if (touch.phase == TouchPhase.Ended) {
                        if (rePlay.HitTest(touch.position)) {
                            // timeScale stays 0 across a scene load, so it is set back to 1 before
                            // loading.
                            Time.timeScale = 1;
                            clearData();
                            Application.LoadLevel(Application.loadedLevel);
                        } else if (quit.HitTest(touch.position)) {
                            Time.timeScale = 1;
                            clearData();
                            Application.LoadLevel("MainMenu");
                        }

                        // Any touch release resets both buttons to their normal textures, whether
                        // or not it hit either one.
                        rePlay.texture = rePlaySelectors[0];
                        quit.texture = quitSelectors[0];                          
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the shared done flags of Enemy1 through Enemy7 so each can die again in the next run.
    /// </summary>
    public void clearData() {
        Enemy1.done1 = false;
        Enemy2.done2 = false;
        Enemy3.done3 = false;
        Enemy4.done4 = false;
        Enemy5.done5 = false;
        Enemy6.done6 = false;
        Enemy7.done7 = false;
    }
}
