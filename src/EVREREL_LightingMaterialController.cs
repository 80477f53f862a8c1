/*
 * Switches the diffuse and specular shading modes of this object's material from single key
 * presses, by writing fixed numbers into shader float properties.
 */
using UnityEngine;

public class EVREREL_LightingMaterialController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// At most one key is handled per frame, tested in the order Z, X, C, V, B. Z and X set the
		// diffuse value, and C, V and B set the specular value.
		if(Input.GetKeyDown(KeyCode.Z))
		{
			this.renderer.material.SetFloat("g_diffuseMethod", 0.0f);
		}
		else if(Input.GetKeyDown(KeyCode.X))
		{
			this.renderer.material.SetFloat("g_diffuseMethod", 2.0f);
		}
		
		else if(Input.GetKeyDown(KeyCode.C))
		{
			this.renderer.material.SetFloat("g_specularMethod", 3.0f);
		}
		else if(Input.GetKeyDown(KeyCode.V))
		{
			this.renderer.material.SetFloat("g_specularMethod", 4.0f);
		}
		else if(Input.GetKeyDown(KeyCode.B))
		{
			this.renderer.material.SetFloat("g_specularMethod", 5.0f);
		}
		
	}
}
