/*
 * Destroys its own game object one second after Start runs.
 */
using UnityEngine;

public class selfdestroy : MonoBehaviour {

    float time = 1;

	// Use this for initialization
	void Start () {
		// Invoke finds DestroyMe by name, so renaming that method breaks this.
		Invoke("DestroyMe", time);
	}

    void DestroyMe()
    {
        Destroy(gameObject);
    }
}
