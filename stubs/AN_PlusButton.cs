// Stand-in for the Android Native plug-in's Google +1 button, a native Android view. There is no
// device here: it keeps the button's state, for the host to show, and logs each call.
using UnityEngine;

public enum AN_PlusBtnSize
{
	SIZE_STANDARD
}

public enum AN_PlusBtnAnnotation
{
	ANNOTATION_BUBBLE
}

public class AN_PlusButton
{
	/// <summary>
	/// The button made last.
	/// </summary>
	public static AN_PlusButton current;
	public readonly string url;
	public int gravity, x, y, refreshes;
	public bool isShown;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		this.url = url;
		current = this;
		Debug.Log("+1 button made: " + url + " " + size + " " + annotation);
	}

	/// <summary>
	/// Keeps the anchor as GoogleGravity flags: its row, then its column.
	/// </summary>
	public void SetGravity(TextAnchor anchor)
	{
		string n = anchor.ToString();
		gravity = (n.StartsWith("Upper") ? GoogleGravity.TOP : n.StartsWith("Lower") ? GoogleGravity.BOTTOM : GoogleGravity.CENTER)
			| (n.EndsWith("Left") ? GoogleGravity.LEFT : n.EndsWith("Right") ? GoogleGravity.RIGHT : GoogleGravity.CENTER);
		Debug.Log("+1 button gravity " + gravity);
	}

	public void SetPosition(int x, int y)
	{
		this.x = x;
		this.y = y;
		Debug.Log("+1 button at " + x + ", " + y);
	}

	public void Show()
	{
		isShown = true;
		Debug.Log("+1 button shown");
	}

	public void Hide()
	{
		isShown = false;
		Debug.Log("+1 button hidden");
	}

	public void Refresh()
	{
		refreshes++;
		Debug.Log("+1 button refreshed");
	}
}
