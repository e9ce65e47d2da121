using UnityEngine;

/// <summary>
/// Objects with this script destroy themselves once the shared static is_killed flag is set.
/// </summary>
public class Destruction : MonoBehaviour {
	public static bool is_killed;
	// Use this for initialization
	public void Start () {
		// Each new instance clears the shared flag for every instance.
		is_killed =false;
	
	}
	
	// Update is called once per frame
	public void Update () {
		if (is_killed)
			Destroy (gameObject);
	}
}
