using UnityEngine;

/// <summary>
/// Slides every GUITexture under a pause panel in and back out.
/// </summary>
public class ButtonAnims : MonoBehaviour
{
	/// <summary>
	/// How far the buttons slide in, in screen fractions.
	/// </summary>
	public Vector3 offset;
	private GUITexture[] buttons;
	private Vector3[] home;

	void Start ()
	{
		buttons = GetComponentsInChildren<GUITexture> ();
		home = new Vector3[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
			home[i] = buttons[i].transform.position;
	}

	/// <summary>
	/// Takes one second, within the 2 seconds that PausePages waits before it freezes time.
	/// </summary>
	public void CallAllAnims ()
	{
		for (int i = 0; i < buttons.Length; i++)
			iTween.MoveTo (buttons[i].gameObject, iTween.Hash ("x", home[i].x + offset.x, "y", home[i].y + offset.y, "time", 1, "easetype", "easeOutExpo"));
	}

	public void ReverseAll ()
	{
		for (int i = 0; i < buttons.Length; i++)
			iTween.MoveTo (buttons[i].gameObject, iTween.Hash ("x", home[i].x, "y", home[i].y, "time", 1, "easetype", "easeOutExpo"));
	}
}
