/*
 * Drives this object forward along its own z axis every frame, and stops it once the static flag
 * Enemy_On_Car.hit_on_car turns true. Start faces it to a yaw of 180 degrees. Entering a collider
 * tagged "trigger" waits 0.4 s and then steps the yaw from 185 to 220 degrees. Leaving such a
 * collider carries on from 225 to 270. A full pass through a trigger therefore turns the object a
 * quarter turn, and because movement is in local space, its travel direction turns with it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CAR3 : MonoBehaviour
{
    /// <summary>
    /// Units per second, because Update scales it by Time.deltaTime; at 3 and a frame of about
    /// 0.0167 s, each step is about 0.05 units.
    /// </summary>
    public float movespeed = 3f;
    /// <summary>
    /// Not read by any method in this class.
    /// </summary>
    public float rot_speed = 3f;
    // Use this for initialization
    public virtual void Start()
    {
        // Sets absolute Euler angles, replacing any rotation set in the scene; both trigger
        // sequences count up from this 180.
        transform.eulerAngles = new Vector3(0, 180, 0);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Translate defaults to Space.Self, so the yaw set by the trigger handlers bends the path
        // this line follows.
        transform.Translate(0, 0, movespeed * Time.deltaTime);

        // Nothing here restores movespeed, so the flag only has to be true for one frame to stop
        // the object for good.
        if (Enemy_On_Car.hit_on_car)
        {
            movespeed = 0;

        }



    }
    /// <summary>
    /// Declared as IEnumerator, so Unity runs it as a coroutine and the waits span frames instead
    /// of blocking.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "trigger")
        {


            // After this delay there are seven 0.05 s waits between 185 and 220, so the turn takes
            // about 0.35 s.
            yield return new WaitForSeconds(0.4f);
            transform.eulerAngles = new Vector3(0, 185, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 190, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 195, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 200, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 205, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 210, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 215, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 220, 0);

        }



    }
    /// <summary>
    /// If the object leaves before the enter sequence ends, both coroutines keep writing
    /// eulerAngles, and whichever wrote last in a frame decides the yaw.
    /// </summary>
    public virtual IEnumerator OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "trigger")
        {
            transform.eulerAngles = new Vector3(0, 225, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 230, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 235, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 240, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 245, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 250, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 255, 0);
            yield return new WaitForSeconds(0.05f);
            transform.eulerAngles = new Vector3(0, 260, 0);
            yield return new WaitForSeconds(0.05f);
            // Jumps 10 degrees with no wait, where every earlier step was 5 degrees.
            transform.eulerAngles = new Vector3(0, 270, 0);
            // A single extra step using this frame's deltaTime, along the new 270 heading; Update
            // continues the motion from the next frame.
            transform.Translate(0, 0, movespeed * Time.deltaTime);
            Debug.Log("trig");
        }

    }
}
