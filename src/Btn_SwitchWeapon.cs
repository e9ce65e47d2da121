/*
 * Touching the button toggles a zoomed view by swapping the crosshair objects, the gun camera and
 * the main camera FOV between 20 and 60. Off mobile, the "Switch Weapon" input cycles weapons
 * through SwitchWeaponBtn, which enforces a cooldown. Start equips weapon 0.
 */
using UnityEngine;

public class Btn_SwitchWeapon : MonoBehaviour {

	[System.Serializable]
	public class SwitchWeaponBtn {
		
		
		public Material standingMat;
		public Material crouchMat;
		
		int weaponIndex;
		float timeBeforeTouchCounter;
		public float timeBeforeTouchAgain = 1;
		
		public int WeaponIndex {
			get { return weaponIndex; }
		}
		
		public void SwitchWeapon (int index) {
			// A switch goes through only when more than timeBeforeTouchAgain seconds have passed
			// since the last accepted one. With the default of 1, a press at 5.0 after one
			// accepted at 4.5 is ignored and leaves the timer as it was. The counter starts at 0,
			// so nothing is accepted during the first second.
			if(Time.time - timeBeforeTouchCounter > timeBeforeTouchAgain){
				FPS_Weapons.SwitchWeapon(index);
				weaponIndex = index;
				timeBeforeTouchCounter = Time.time;
			}
		}
		public void SwitchWeapon () {
			if(Time.time - timeBeforeTouchCounter > timeBeforeTouchAgain){
			    FPS_Weapons.SwitchWeapon();
				
				// Reads the index back from the weapon that is now current rather than computing
				// it.
				weaponIndex = FPS_Weapons.GetCurrentWeapon().index;
				timeBeforeTouchCounter = Time.time;
			}
		}
	}
	
	public GameObject crosshairTexture;
	public GameObject crosshairTextureSmall;
	public GameObject gunCamera;
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public SwitchWeaponBtn switchBtn = new SwitchWeaponBtn();
	
	bool isComputerControlled = false;
	
	
	
	/// <summary>
	/// Starts true, so the first touch zooms in.
	/// </summary>
	private bool smallView=true;

	public void Awake () {
		
		isComputerControlled = (Application.platform == RuntimePlatform.IPhonePlayer || 
		                Application.platform == RuntimePlatform.Android) ? false : true;
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
		if(isComputerControlled){
			
		}
				
	}
	
		 
		
	
	void Start () {
		
		
		// Calls FPS_Weapons directly, bypassing SwitchWeaponBtn's cooldown and leaving its
		// weaponIndex at 0.
		FPS_Weapons.ForceSwitchWeapon(0);
		
	}
	
	
	public void Update () {
		
		
		
		if(isComputerControlled && Input.GetButtonDown("Switch Weapon")){
			switchBtn.SwitchWeapon();
		}
		
	}
	
	void OnTouchDown(Touch touch){
		if(smallView == true){
			
			smallView = false;
			crosshairTexture.SetActive(true);
			crosshairTextureSmall.SetActive(false);
			gunCamera.SetActive(false);
			// A narrow FOV gives the magnified view, with the gun camera hidden. The next touch
			// restores 60.
			Camera.main.fieldOfView = 20;
		}else{
		    smallView = true;
		    crosshairTexture.SetActive(false);
			
			crosshairTextureSmall.SetActive(true);
			
		    gunCamera.SetActive(true);
		
			Camera.main.fieldOfView = 60;
		}
		
	Debug.Log("fdfdfdfdffdfdfdfdf");
		
		
	}
	void OnTouchHold(Touch touch){
		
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
