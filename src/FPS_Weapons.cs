using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The weapons registered while enabled, in order, and the current one.
/// </summary>
public static class FPS_Weapons {
	
	static List<M_Weapon> weapons = new List<M_Weapon>();
	static int currentIndex;
	
	public static void AddWeapon (M_Weapon weapon) {
		
		if(!weapons.Contains (weapon)){
			weapons.Add (weapon);
		}
	}
	public static void RemoveWeapon (M_Weapon weapon) {
		
		weapons.Remove (weapon);
	}
	
	public static int IndexOf (M_Weapon weapon) {
		
		return weapons.IndexOf (weapon);
	}
	
	/// <summary>
	/// Null while no weapon is registered.
	/// </summary>
	public static M_Weapon GetCurrentWeapon () {
		
		return currentIndex < weapons.Count ? weapons[currentIndex] : null;
	}
	
	public static void SwitchWeapon (int index) {
		
		if(index != currentIndex){
			ForceSwitchWeapon (index);
		}
	}
	/// <summary>
	/// Switches to the next weapon, after the last back to the first.
	/// </summary>
	public static void SwitchWeapon () {
		
		if(weapons.Count > 0){
			ForceSwitchWeapon ((currentIndex + 1) % weapons.Count);
		}
	}
	/// <summary>
	/// Switches even when the weapon is the current one already.
	/// </summary>
	public static void ForceSwitchWeapon (int index) {
		
		currentIndex = index;
	}
}
