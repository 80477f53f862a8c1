/*
 * Each frame, adjusts this object's material opacity and slides a light along world x in response
 * to held keys. The opacity is kept within 0 to 1.
 */
using UnityEngine;

public class EVREREL_ShadowOpacityController : MonoBehaviour {
	
	public Light _movableLight;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Reads the current shader value first so that the change accumulates across frames
		// instead of starting from a cached field.
		float opacity = this.renderer.material.GetFloat("_Opacity");
		if(Input.GetKey(KeyCode.N))
		{
			// Changes at 0.5 per second, so holding N takes a fully opaque value of 1 down to 0 in
			// two seconds.
			opacity -= 0.5f*Time.deltaTime;
		}
		else if(Input.GetKey(KeyCode.M))
		{
			opacity += 0.5f*Time.deltaTime;
		}
		
		if(Input.GetKey(KeyCode.V))
		{
			// Only x changes, at 8 units per second. V and B are tested separately from N and M,
			// so both adjustments can happen in the same frame.
			_movableLight.transform.position = new Vector3(_movableLight.transform.position.x-8.0f*Time.deltaTime,_movableLight.transform.position.y,_movableLight.transform.position.z);
		}
		else if(Input.GetKey(KeyCode.B))
		{
			_movableLight.transform.position = new Vector3(_movableLight.transform.position.x+8.0f*Time.deltaTime,_movableLight.transform.position.y,_movableLight.transform.position.z);
		}
		
		// The clamp stops the value running past 0 or 1 while a key is held. Because the clamped
		// value is written back, the next frame starts inside that range.
		this.renderer.material.SetFloat("_Opacity", Mathf.Clamp01(opacity));
		
	}
	
}
