using UnityEngine;

/// <summary>
/// A weapon the kit fires: it sits on the level's sniper script, and Fire shoots through that
/// script's fireSniper.
/// </summary>
public class M_Weapon : MonoBehaviour {
	
	/// <summary>
	/// Its place among the registered weapons.
	/// </summary>
	public int index {
		get { return FPS_Weapons.IndexOf (this); }
	}
	
	public void Fire () {
		
		SendMessage ("fireSniper");
	}
	
	void OnEnable () {
		
		FPS_Weapons.AddWeapon (this);
	}
	void OnDisable () {
		
		FPS_Weapons.RemoveWeapon (this);
	}
}
