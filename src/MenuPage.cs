using UnityEngine;

public class MenuPage : MonoBehaviour
{
	public static int totalscore;
	public static int currentLevel;
	public static int lvlscore;
	public static int lvlcoins_collect;
	public static bool fromlvlpage;

	void Start ()
	{
		// Nothing else starts the +1 button, so the menu creates and shows it.
		if (GPlus.Instance) {
			GPlus.Instance.Create ();
			GPlus.Instance.Show ();
		}
	}
}
