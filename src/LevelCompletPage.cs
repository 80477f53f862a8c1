/*
 * Runs the level-complete screen. On start it adds the time bonus to the saved total, advances and
 * unlocks the next level, sizes its GUI textures to the screen and schedules an ad. Clicks on its
 * textured buttons then route back through the Loading scene to the menu. It shares progress with
 * other screens through static MenuPage fields and PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletPage : MonoBehaviour
{
	public GameObject LevelCompletePage;
	public GameObject scoreObj;
	private GUITexture[] lvlCompletegui;
	private GUITexture[] allscreens;
	public GUIText coins;
	private GameObject menuSky1;
	private GameObject  left_fan;
	private GameObject  right_fan;
	private GameObject  downdownposs;
	private GameObject  downmainposs;
	private GameObject  upupposs;
	private GameObject  upmainposs;
	private GameObject  nextBtn, retryBtn, homeBtn;
	
	public Camera cam;
	private float xval, xdashval, ydashval, zval;
	private float lvlposs;
	private bool countactive;
	public GUIText lvlScoreTxt;
	public GUIText timeBonusTxt;
	public GUIText totalScoreTxt;
	public GUIStyle guiStyle;
	public float movementSpeed = 10;
	
	void Start ()
	{
		lvlposs = 0f;
		GameManager.Instance.currentState = PageState.LEVEL_COMPLETE;
		lvlScoreTxt.fontSize = Screen.width / 30;
		totalScoreTxt.fontSize = Screen.width / 30;
		timeBonusTxt.fontSize = Screen.width / 30;
		coins.fontSize = Screen.width / 35;
		upupposs = GameObject.Find ("pageupupposs");
		upmainposs = GameObject.Find ("pageupmainposs");
		downdownposs = GameObject.Find ("pagedowndownposs");
		downmainposs = GameObject.Find ("pagedownmainposs");
		nextBtn = GameObject.Find ("NextBtn");
		retryBtn = GameObject.Find ("RetryBtn");
		homeBtn = GameObject.Find ("HomeBtn");
		scoreObj = GameObject.Find ("ScoreObjects");
		
		allscreens = transform.GetComponentsInChildren<GUITexture> ();
		menuSky1 = GameObject.Find ("Plane");
		left_fan = GameObject.Find ("LeftFan");
		right_fan = GameObject.Find ("RightFan");
		
		// The bonus is 10 per remaining time unit, so 25 left adds 250 to the stored total. The
		// static copy is read back after saving so both agree.
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + PlayerPrefs.GetInt (GameEnums.timeRemained) * 10);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);

        coins.text = "$ " + MenuPage.totalscore;
		
		// Advances to the next level number. The saved unlocked count only ever increases, so
		// replaying an earlier level never lowers it.
		MenuPage.currentLevel++;
		if (MenuPage.currentLevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs))
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
		
		resolutionIndependent ();
		
		// The delay comes from a static setting. ShowAd does nothing when no ads manager instance
		// exists.
		Invoke ("ShowAd", OBMENOReadXML.levelCompAddDelay);
        
        // After 0.7 seconds this sets countactive.
        StartCoroutine ("forscore");

        lvlScoreTxt.text = MenuPage.lvlscore.ToString();
        totalScoreTxt.text = MenuPage.totalscore.ToString();

        timeBonusTxt.text = "" + PlayerPrefs.GetInt(GameEnums.timeRemained) * 10;
	}
	
	void ShowAd ()
	{
		if (OBMENOAdsManager.Instance) {
			OBMENOAdsManager.Instance.ShowAd (GameState.LEVEL_COMPLETE);
		}
		
	}
	
	void Update ()
	{
		// Back is honoured only while the manager still reports this page as current.
		if (Input.GetKeyDown (KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown (KeyCode.LeftArrow))) {
			PageState ps = GameManager.Instance.currentState;
			if (ps == PageState.LEVEL_COMPLETE) {
				Loading.levelName = "MenuPage";
				Application.LoadLevel ("Loading");
				MenuPage.lvlcoins_collect = 0;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			ButtonsFuntionality (Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Each button's screen rectangle is tested independently, with no else, so a click inside
	/// overlapping rectangles fires every matching action.
	/// </summary>
	void ButtonsFuntionality (Vector2 position)
	{
		// The static MenuPage fields set here persist through the scene load, so they tell the
		// menu to open level selection.
		if (nextBtn.guiTexture.GetScreenRect ().Contains (position)) {
			if (OBMENOAdsManager.Instance) {
				OBMENOAdsManager.Instance.ShowAd (GameState.MENU);
			}
			Loading.levelName = "MenuPage";
			Application.LoadLevel ("Loading");
            GameManager.Instance.currentState = PageState.LEVEL_SELECTION;
            MenuPage.fromlvlpage = true;
			MenuPage.lvlcoins_collect = 0;
			
		}
		// Share, Achivement and LeaderBoard are looked up by name on every click instead of being
		// cached in Start.
		if (GameObject.Find ("Share").guiTexture.GetScreenRect ().Contains (position)) {
			Debug.Log ("Share button pressed");
			if (OBMENOAdsManager.Instance) {
				OBMENOAdsManager.Instance.Share ();
			}
		}
		if (homeBtn.guiTexture.GetScreenRect ().Contains (position)) {
			if (OBMENOAdsManager.Instance) {
				OBMENOAdsManager.Instance.ShowAd (GameState.MENU);						
			}
			Loading.levelName = "MenuPage";
			Application.LoadLevel ("Loading");
			MenuPage.lvlscore = 0;
			MenuPage.lvlcoins_collect = 0;
		}
		
		if (GameObject.Find ("Achivement").guiTexture.GetScreenRect ().Contains (position)) {
		}
		if (GameObject.Find ("LeaderBoard").guiTexture.GetScreenRect ().Contains (position)) {
		}	
	}
	private IEnumerator forscore ()
	{
		yield return new WaitForSeconds(0.7f);
		countactive = true;
		StopCoroutine ("forscore");
	}
	
	/// <summary>
	/// Textures tagged bg are stretched to fill the screen. All others are resized from their
	/// authored inset.
	/// </summary>
	void resolutionIndependent ()
	{
		foreach (GUITexture tex in allscreens) {
		
			if (tex.gameObject.tag != "bg") {
				// The formulas reduce to width = Screen.width*w/1280 and height =
				// Screen.width*h/1280, so the 480 cancels out. A 128x64 button on a 1920 wide
				// screen becomes 192x96, with its aspect kept.
				buttoncalculations (tex.pixelInset.width, tex.pixelInset.height, 1280f, 480f);
				// The inset starts at 0,0, so each texture's own transform decides where it sits.
				tex.pixelInset = new Rect (0f, 0f, Screen.width / ydashval, Screen.width / zval);
			} else {
				tex.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
			}
		}
	}

	void xfun (float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
		
	}

	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}

	void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	void zfun ()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// These steps communicate through fields, so the order matters. ydashfun needs xdashval, and
	/// zfun needs both xval and ydashval.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}
}
