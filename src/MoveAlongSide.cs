/*
 * Moves this object in its local x and y plane while the arrow keys are held.
 */
using UnityEngine;

public class MoveAlongSide : MonoBehaviour {
	/// <summary>
	/// Distance per second. Each step is multiplied by the frame time, so the speed does not depend
	/// on frame rate.
	/// </summary>
	public float _speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The horizontal and vertical checks are separate, so two arrows give diagonal movement.
		// Translate uses local axes by default.
		if(Input.GetKey(KeyCode.RightArrow))
		{
			transform.Translate(new Vector3(_speed*Time.deltaTime,0.0f,0.0f));
		}
		else if(Input.GetKey(KeyCode.LeftArrow))
		{
			transform.Translate(new Vector3(-_speed*Time.deltaTime,0.0f,0.0f));
		}
		
		if(Input.GetKey(KeyCode.UpArrow))
		{
			transform.Translate(new Vector3(0.0f,_speed*Time.deltaTime,0.0f));
		}
		else if(Input.GetKey(KeyCode.DownArrow))
		{
			transform.Translate(new Vector3(0.0f,-_speed*Time.deltaTime,0.0f));
		}
	}
}
