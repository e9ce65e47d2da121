/*
 * Rotates the object by the Horizontal and Vertical axes at rotateSpeed degrees per second, and
 * refuses a direction when collissionWith carries the tag for that side.
 */
using UnityEngine;

[System.Serializable]
public class Rotation : MonoBehaviour {
	public float Rotspeed = 1.0f;
	public float horSpeed = 1.0f;
   	public float verSpeed = 1.0f;
   	public GameObject collissionWith;
   	public float timer = 10;
   	public bool timeOut;
   	public float moveThreshold;
   	float movex ;
    float movey ;
  	float iPx ;
    float iPy ;
   	public float rotateSpeed = 15f;
   	public float speed = 50f;

	public virtual void  Start (){
	
	}
	

	public virtual void  Update (){
		
		var moveStep = speed * Time.deltaTime;
        // Scaling by frame time keeps the rate steady; 15 at 60 frames per second is 0.25 degrees
        // per frame.
        var rotateStep = rotateSpeed * Time.deltaTime;
        
        if (Input.GetAxis("Horizontal") > 0)
        {
        	// The return ends all of Update, so a blocked horizontal direction also skips the
        	// vertical input for that frame.
        	if(collissionWith != null && collissionWith.tag == "left")
				return;
				
			transform.Rotate(0, -rotateStep, 0);
	     }         
	     
	     if (Input.GetAxis("Horizontal") < 0)
	     {
	        	if(collissionWith != null && collissionWith.tag == "right")
			     return;
			     
			transform.Rotate(0, rotateStep, 0);
		                             
	     }
        if (Input.GetAxis("Vertical") > 0)
        {
        	if(collissionWith != null && collissionWith.tag == "down"){
						Debug.Log(collissionWith + "down");
						return;
					}
						
			transform.Rotate(rotateStep,0, 0);
		 }         
	     
	     if (Input.GetAxis("Vertical") < 0)
	     {
	        	// Unlike the other three cases, "up" only logs and skips the vertical rotation,
	        	// and does not return.
	        	if(collissionWith != null && collissionWith.tag == "up"){
			     Debug.Log(collissionWith + "up");
				}
			else
			transform.Rotate(-rotateStep,0, 0);  
	     } 
	}
	
	
	public virtual void  Main (){}
}
