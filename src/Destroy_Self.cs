using UnityEngine;

/// <summary>
/// Removes its GameObject one second after it starts.
/// </summary>
public class Destroy_Self : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Destroy(gameObject, 1f);
	}
}
