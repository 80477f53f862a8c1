// Stand-in for the ad service, which is not rebuilt: it shows nothing, logs each request and keeps
// the last one. OBMENOReadXML gives plain default ad delays in place of the ad settings.
using UnityEngine;

public enum GameState
{
	MENU,
	LEVEL_COMPLETE,
	LEVEL_FAIL
}

public class OBMENOAdsManager : MonoBehaviour
{
	private static OBMENOAdsManager _instance;
	public string lastRequest;

	/// <summary>
	/// Looked up from the scene on first use and cached; null while none is in the scene.
	/// </summary>
	public static OBMENOAdsManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(OBMENOAdsManager)) as OBMENOAdsManager;
			}
			return _instance;
		}
	}

	public void ShowAd(GameState state)
	{
		lastRequest = "ShowAd " + state;
		Debug.Log("Ad requested: " + state);
	}

	public void Share()
	{
		lastRequest = "Share";
		Debug.Log("Share requested");
	}
}

public class OBMENOReadXML
{
	public static float levelCompAddDelay = 1f;
	public static float levelFailAddDelay = 1f;
}
