/*
 * Makes a GUITexture act as a button that shows btn_tex2d[0] on press and btn_tex2d[1] on release,
 * then loads a scene chosen by btnsType. Touches are polled in Update, and mouse clicks arrive
 * through OnMouseDown and OnMouseUp. A touch release acts only when it lands on the button.
 */
using System;
using UnityEngine;

[Serializable]
public class EnumButton : MonoBehaviour
{
    public btns btnsType;

    public GUITexture btn_guitexture;

    /// <summary>
    /// Needs at least two textures: index 0 is shown on press and index 1 on release.
    /// </summary>
    public Texture2D[] btn_tex2d;

    public EnumButton() {
        btnsType = btns.Play;
    }

    public void Start() {
    }

    public void Update() {
        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) {
                if (touch.phase == TouchPhase.Began) {
                    if (btn_guitexture.HitTest(touch.position)) {
                        btn_guitexture.texture = btn_tex2d[0];
                    }
                } else {
                    if (touch.phase == TouchPhase.Ended) {
                        if (btn_guitexture.HitTest(touch.position)) {
                            btn_guitexture.texture = btn_tex2d[1];
                            performAction();
                        }
                    }
                }
            }
        }
    }

    public void OnMouseDown() {
        btn_guitexture.texture = btn_tex2d[0];
    }

    public void OnMouseUp() {
        btn_guitexture.texture = btn_tex2d[1];
        performAction();
    }

    /// <summary>
    /// Play loads SelectLevel and next loads Credits; any other btns value does nothing.
    /// </summary>
    public void performAction() {
        if (btnsType == btns.Play) {
            Application.LoadLevel("SelectLevel");
        } else if (btnsType == btns.next) {
            Application.LoadLevel("Credits");
        }
    }
}
