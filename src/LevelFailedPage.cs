/*
 * Runs the level-failed screen. It records the score, sizes its GUI textures, schedules an ad and
 * sends clicks to retry the current level or go home via the Loading scene. A delayed flag starts
 * a counter that OnGUI advances. Score and level number come from static MenuPage fields.
 */
using UnityEngine;
using System.Collections;

public class LevelFailedPage : MonoBehaviour {
	
	
	public GameObject lvlFailPage;
	
	private GUITexture[] levelFailguiup;
	private GUITexture[] levelFailguidown;
	private GUITexture[] allscreens;
	
	private GameObject menuSky1;
	private GameObject  left_fan;
	private GameObject  right_fan;
	
	private GameObject  downdownposs;
	private GameObject  downmainposs;
	private GameObject  upupposs;
	private GameObject  upmainposs;
	public GUIText coins;
	
	public Camera cam;
	private float xval,xdashval,ydashval,zval;
	private GameObject retryBtn, homeBtn;
	
	private float lvlposs;
    private bool countactive;
    public GUIText lvlScoreTxt;
    public GUIText totalScoreTxt;
    public GUIStyle guiStyle;
    public float movementSpeed =10;
	
	void Start () 
	{
		lvlposs = 0f;		
		GameManager.Instance.currentState = PageState.LEVEL_FAIL;
		
		upupposs = GameObject.Find("pageupupposs");
		upmainposs = GameObject.Find ("pageupmainposs");
		downdownposs = GameObject.Find("pagedowndownposs");
		downmainposs =  GameObject.Find("pagedownmainposs");
		
		retryBtn = GameObject.Find ("RetryBtn");
		homeBtn = GameObject.Find ("HomeBtn");

        lvlScoreTxt.fontSize = Screen.width / 30;
        totalScoreTxt.fontSize = Screen.width / 30;
		
		coins.text = "$ "+PlayerPrefs.GetInt (GameEnums.Totalscore);
		coins.fontSize = Screen.width / 35;
		
		// Collects every GUITexture under the failure page object.
		levelFailguidown =  lvlFailPage.transform.GetComponentsInChildren<GUITexture>();
		
		allscreens = transform.GetComponentsInChildren<GUITexture> ();
		menuSky1 = GameObject.Find("Plane");
		left_fan= GameObject.Find("LeftFan");
		right_fan = GameObject.Find("RightFan");
		
		
		// The saved total is overwritten with this level's score rather than added to. The static
		// total is then read back from storage.
		PlayerPrefs.SetInt (GameEnums.Totalscore, MenuPage.lvlscore);
		
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		
		
		print(menuSky1+"....menuSky1...");
		
		resolutionIndependent();	

        StartCoroutine("forscore");
        // The delay is a static setting. ShowAd does nothing when no ads manager instance exists.
        Invoke("ShowAd", OBMENOReadXML.levelFailAddDelay);
		
        lvlScoreTxt.text = MenuPage.lvlscore.ToString();
        totalScoreTxt.text = MenuPage.totalscore.ToString();

    }
	
	void ShowAd ()
	{
		if (OBMENOAdsManager.Instance) {
			OBMENOAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
		}
		
	}
	
	void Update()
	{
		// Back works only while this page is current. It loads the menu through Loading and sets
		// the state to UPGRADE.
		if(Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
		{
			PageState ps = GameManager.Instance.currentState;
			if(ps ==PageState.LEVEL_FAIL)
			{
				Loading.levelName = "MenuPage";
				Application.LoadLevel("Loading");
				GameManager.Instance.currentState = PageState.UPGRADE;
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			ButtonsFuntionality(Input.mousePosition);
		}
		
	}
	
	
	void ButtonsFuntionality(Vector2 position)
	{
		// Retry reloads the same level by name through Loading. With currentLevel 3 the target is
		// level3. Score and collected coins are reset first.
		if(retryBtn.guiTexture.GetScreenRect().Contains(position))
		{
			if (OBMENOAdsManager.Instance) {
				OBMENOAdsManager.Instance.ShowAd (GameState.MENU);	
			}
			Loading.levelName = "level"+MenuPage.currentLevel;
			Application.LoadLevel("Loading");
			MenuPage.lvlcoins_collect = 0;
			MenuPage.lvlscore = 0;
			
						
		}
				
		if(homeBtn.guiTexture.GetScreenRect().Contains(position))
		{
			if (OBMENOAdsManager.Instance) {
				OBMENOAdsManager.Instance.ShowAd (GameState.MENU);	
			}			
			Loading.levelName = "MenuPage";
			Application.LoadLevel("Loading");
			MenuPage.lvlcoins_collect = 0;
			MenuPage.lvlscore = 0;
			
		}
		
		// These three textures are looked up by name on every click. Their branches take no
		// action.
		if(GameObject.Find("Achivement").guiTexture.GetScreenRect().Contains(position))
		{
		}
		if(GameObject.Find("LeaderBoard").guiTexture.GetScreenRect().Contains(position)) {
		}
		
		if(GameObject.Find("Fb").guiTexture.GetScreenRect().Contains(position))
		{
		}
	}
	/// <summary>
	/// Once countactive is set, lvlposs climbs by 0.5 per OnGUI call and stops at 40. OnGUI can run
	/// several times a frame, so the rate follows GUI events rather than time.
	/// </summary>
	void OnGUI()
    {
		
		if(lvlposs<40f && countactive)
			lvlposs+=0.5f;
		
		
       
    }
     /// <summary>
     /// Sets countactive after 0.7 seconds, which allows OnGUI to start counting.
     /// </summary>
     private IEnumerator forscore()
    {
        yield return new WaitForSeconds(0.7f);
        countactive = true;
        StopCoroutine("forscore");
    }
	/// <summary>
	/// Uses the same sizing as the complete page. Each non-bg texture becomes Screen.width*w/1280
	/// by Screen.width*h/1280, and bg textures fill the screen.
	/// </summary>
	void resolutionIndependent()
	{
		
		
		
		foreach (GUITexture tex in allscreens) {
		
			if(tex.gameObject.tag!="bg"){
				buttoncalculations (tex.pixelInset.width,tex.pixelInset.height,1280,480);
				tex.pixelInset = new Rect(0f,0f,Screen.width/ydashval,Screen.width/zval);
			}
			else{
				tex.pixelInset = new Rect(0f,0f,Screen.width,Screen.height);
			}
		}
		
	}
	void xfun (float buttonwidth,float buttonheight) {
		
		xval = buttonwidth/buttonheight;
		
	}
	void xdashfun (float buttonwidth,float pageres,float minscreen) {
		xdashval = ((buttonwidth*minscreen)/pageres);
	}
	
	void ydashfun (float minscreen,float xdashval) {
		ydashval = minscreen/xdashval ;
	}
	
	void zfun () {
		zval = xval*ydashval;
	}
	/// <summary>
	/// Order matters, because each step reads fields written by the step before it.
	/// </summary>
	void buttoncalculations (float buttonwidth,float buttonheight,float pageres,float minscreen) {
		xfun (buttonwidth,buttonheight);
		xdashfun (buttonwidth,pageres,minscreen);
		ydashfun (minscreen,xdashval);
		zfun ();
	}
}
