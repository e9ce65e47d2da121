using UnityEngine;

/// <summary>
/// Base of the agents that buttons drive; M_GenericButton finds it on the hierarchy root.
/// </summary>
public class M_GenericAgent : MonoBehaviour {
	
}
