/*
 * Static helpers that write bullet and medic-kit counts to PlayerPrefs; medic_kit starts at 2 and
 * is held only in memory.
 */
using UnityEngine;

public static class SaveManagerJS {

	public static int bullets;
	public static int medic_kit = 2;

	public static void CreateData (){
		PlayerPrefs.SetInt("bulletUsed", 0);
		PlayerPrefs.SetInt("kitUsed", 0);
	}

	public static void LoadData (){
		bullets = Sniper.bulletUsed;	
		PlayerPrefs.SetInt("bulletUsed", bullets);	
	}
	
	public static int GetMedic_kit (){
		return medic_kit;
	}
	
	public static void Modify_Medic_kit_By (int modifyBy){
		medic_kit += modifyBy;
		Debug.Log("medic_kit" + medic_kit);
		// The running kit count is written under "kitUsed", the same key Nplayer_Health5 uses for
		// kits used.
		PlayerPrefs.SetInt("kitUsed", medic_kit);
		PlayerPrefs.Save();
		
	}
}
