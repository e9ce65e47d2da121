using UnityEngine;

/// <summary>
/// The bus stop of level 3, a trigger zone: the bus (tagged Vehicle) reaching it sets behind_Bus,
/// which loses the level.
/// </summary>
[System.Serializable]
public class BusStop : MonoBehaviour
{
	[System.NonSerialized]
	public static bool behind_Bus;

	public void Start ()
	{
		behind_Bus = false;
	}

	public void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Vehicle")
			behind_Bus = true;
	}
}
