using UnityEngine;

/// <summary>
/// General information about a component, for its log lines.
/// </summary>
public class O_GeneralInfo {
	
	public GameObject obj;
	
	public O_GeneralInfo (MonoBehaviour behaviour) {
		
		obj = behaviour.gameObject;
	}
}
