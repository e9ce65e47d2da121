/*
 * Fires the current weapon every frame the "Fire" input is held off mobile, and on touch down and
 * every touch-hold frame. While the finger is held, its drag also feeds look rotation, scaled down
 * by dragDivider. Each weapon call sits in an empty catch, so any exception it throws is
 * discarded.
 */
using UnityEngine;

public class Btn_Fire : MonoBehaviour {
	[System.Serializable]
	public class FireButtonProperties {
		public MeshRenderer meshRend;
		public float dragDivider = 2.5f;
		
		
	}
    
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public FireButtonProperties fireBtn = new FireButtonProperties();
	bool isComputerControlled = false;
	
	
	void Reset () {
		
		// Editor Reset fills in the renderer from this object.
		fireBtn.meshRend = gameObject.GetComponent<MeshRenderer>();
		
	}
	public void Awake () {
		
		isComputerControlled = (Application.platform == RuntimePlatform.IPhonePlayer || 
		                Application.platform == RuntimePlatform.Android) ? false : true;
		
		if(fireBtn.meshRend != null){
		}
		
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// GetButton is true on every held frame, so Fire is called once per frame while the key is
		// down.
		if(isComputerControlled && Input.GetButton ("Fire")){
			try{
	             FPS_Weapons.GetCurrentWeapon().Fire();
			}catch{}
		}
		
	}
	void OnTouchDown(Touch touch){
		
		try{
		     FPS_Weapons.GetCurrentWeapon().Fire(); 
		  }catch{}
	
	}
	void OnTouchHold(Touch touch){
		
		try{
		       FPS_Weapons.GetCurrentWeapon().Fire();
			   // Runs only if Fire returned without throwing, since both share one try block. With
			   // dragDivider 2.5, a 10-pixel drag becomes 4 units of rotation input.
			   FPS_Events.InputRotationVector(new Vector3(
			                                              touch.deltaPosition.x/fireBtn.dragDivider,
														  touch.deltaPosition.y/fireBtn.dragDivider,
														  0));
		  }catch{}
	
	}
	void OnTouchUp(Touch touch){
		
		
	}
	void OnEnable () {
	    FPS_Input.AddButton (btnInfo);
	}
	void OnDisable () {
	    FPS_Input.RemoveButton (btnInfo);
	}
}
