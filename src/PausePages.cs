/*
 * Runs the in-game pause menu and the first level's tutorial prompts, all GUITexture objects found
 * by name. Escape, or the left arrow in the editor, and the pause button open the menu: both
 * panels play their animations, a coroutine freezes time two seconds later, and GameManager's
 * state and pauseval are set. The close button or a second Escape reverses this. Retry and home
 * load scenes after clearing the level coin count. On level 1, timers and taps walk through a
 * chain of help prompts, and the pause button stays inactive until the chain ends.
 */
using UnityEngine;
using System.Collections;

public class PausePages : MonoBehaviour {
	public GameObject pauseup;
	public GameObject pausedown;
	private GUITexture[] pauseguiup;
	private GUITexture[] pauseguidown;
	private GUITexture[] allscreens;
	private GameObject left_fan;
	private GameObject right_fan;
	private GameObject downdownposs;
	private GameObject downmainposs;
	private GameObject upupposs;
	private GameObject upmainposs;
	private GameObject pausePageBtn;
	private GameObject retryBtn;
	private GameObject homeBtn;
	private GameObject closeBtn;
	private GameObject start_page;
	private GameObject levelhelp_speed_control;
	private GameObject flight_take_up_down;
	private GameObject flight_rotate_tilt;
	private GameObject collect_all_stars;
	private GameObject accelerate_temp;
	private GameObject accelerate_temp_left;
	private GameObject closeHelp;
	public bool frotate_tilt;
	public bool ftakeup_down;
	public bool start_page_flag;
	public bool fcollect_all_star;
	private bool lvlhelp;
	/// <summary>
	/// This is 1 while the pause menu is open, otherwise 0. The close button acts only at 1.
	/// </summary>
	public int pauseval;
	public Camera cam;

	public float movementSpeed = 10;
	/// <summary>
	/// Resets the tutorial flags and marks the game as running so Escape can pause it. Level 1
	/// caches the help objects, pulses four with looping scale tweens and hides them until
	/// startpagedisabled shows the first after two seconds. Other levels only hide the help
	/// textures, leaving those fields null.
	/// </summary>
	void Start () {
		start_page_flag = false;
		frotate_tilt=false;
		ftakeup_down=false;
		fcollect_all_star=false;
		if (!cam)
		{
			cam = Camera.main;
		}
		GameManager.Instance.currentState = PageState.INGAME;

		if (MenuPage.currentLevel == 1)
		{
			lvlhelp=true;
			fspeed_control=false;
			start_page = GameObject.Find("help_start_page");
			Invoke("startpagedisabled",2f);
			levelhelp_speed_control = GameObject.Find("ingame_speed_control");
			flight_take_up_down = GameObject.Find("ingame_flight_take_up_down");
			flight_rotate_tilt = GameObject.Find("ingame_rotate_tilt_flight");
			collect_all_stars = GameObject.Find("ingame_collect_all_stars");
			accelerate_temp = GameObject.Find("accelerate_temp");
			accelerate_temp_left = GameObject.Find("accelerate_temp_left");

			iTween.ScaleTo(levelhelp_speed_control.gameObject,iTween.Hash("x", 0.05, "y", 0.05, "time", 0.8, "delay", 0, "easetype", "linear", "LoopType", "pingPong"));
			iTween.ScaleTo(flight_take_up_down.gameObject,iTween.Hash("x", 0.05, "y", 0.05, "time", 0.8, "delay", 0, "easetype", "linear", "LoopType", "pingPong"));
			iTween.ScaleTo(flight_rotate_tilt.gameObject,iTween.Hash("x", 0.05, "y", 0.05, "time", 0.8, "delay", 0, "easetype", "linear", "LoopType", "pingPong"));
			iTween.ScaleTo(collect_all_stars.gameObject,iTween.Hash("x", 0.05, "y", 0.05, "time", 0.8, "delay", 0, "easetype", "linear", "LoopType", "pingPong"));
			levelhelp_speed_control.guiTexture.enabled=false;
			flight_rotate_tilt.guiTexture.enabled=false;
			flight_take_up_down.guiTexture.enabled=false;
			collect_all_stars.guiTexture.enabled=false;
		}
		else
		{
			GameObject.Find("help_start_page").GetComponent<GUITexture>().enabled=false;
			GameObject.Find("ingame_speed_control").GetComponent<GUITexture>().enabled=false;
			GameObject.Find("ingame_flight_take_up_down").GetComponent<GUITexture>().enabled=false;
			GameObject.Find("ingame_rotate_tilt_flight").GetComponent<GUITexture>().enabled=false;
			GameObject.Find("ingame_collect_all_stars").GetComponent<GUITexture>().enabled=false;
		}
		pausePageBtn = GameObject.Find("PausePageBtn");
		retryBtn = GameObject.Find("RetryBtn");
		homeBtn = GameObject.Find("HomeBtn");
		closeBtn = GameObject.Find("CloseBtn");
		
		pauseguidown = pausedown.transform.GetComponentsInChildren<GUITexture>();
		pauseguiup = pauseup.transform.GetComponentsInChildren<GUITexture>();
		
		// GetComponentsInChildren also returns a GUITexture on this object itself.
		allscreens = this.transform.GetComponentsInChildren<GUITexture>();
		
		resolutionIndependent();
		
	}
	
	// Update is called once per frame
	void Update () {
		// Escape toggles only between PAUSED and INGAME. Restoring timeScale and stopping the
		// coroutine together covers both a pause under two seconds old and a fully frozen game.
		if (Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
		{
			switch (GameManager.Instance.currentState)
			{
			case PageState.PAUSED:
				print("UnPaused");
				Time.timeScale=1;
				StopCoroutine("forpause");
				pauseup.GetComponent<ButtonAnims>().ReverseAll();
				pausedown.GetComponent<ButtonAnims>().ReverseAll();
				GameManager.Instance.currentState = PageState.INGAME;
				pauseval=0;
				break;
			case PageState.INGAME:
				pauseup.GetComponent<ButtonAnims>().CallAllAnims();
				pausedown.GetComponent<ButtonAnims>().CallAllAnims();
				// Started by name so the matching StopCoroutine string can cancel it before it
				// sets timeScale to 0.
				StartCoroutine("forpause");
				print("Paused");
				GameManager.Instance.currentState = PageState.PAUSED;
				pauseval=1;
				break;
			default:
				break;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			ButtonsFuntionality(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Hit-tests the release position against each button's screen rect, each test independent of
	/// the others. Pause acts only while closed and after the tutorial ends; close acts only while
	/// open.
	/// </summary>
	private void ButtonsFuntionality (Vector2 position)
	{
		if (pausePageBtn.guiTexture.GetScreenRect().Contains(position))
		{
			if (pauseval==0)
			{
				if (lvlhelp == false)
				{
					Debug.Log("Pause Clicked");
					pauseup.GetComponent<ButtonAnims>().CallAllAnims();
					pausedown.GetComponent<ButtonAnims>().CallAllAnims();
					StartCoroutine("forpause");
					GameManager.Instance.currentState = PageState.PAUSED;
					pauseval=1;
				}
			}
		}
		
		if (retryBtn.guiTexture.GetScreenRect().Contains(position))
		{
			MenuPage.lvlcoins_collect=0;
			// Retry and home work in any state. timeScale is reset because it is global and would
			// stay 0 in the loaded scene. The level name is built from the number, e.g. level 3
			// loads "level3".
			Application.LoadLevel("level"+MenuPage.currentLevel);
			Time.timeScale=1;
		}
		if (homeBtn.guiTexture.GetScreenRect().Contains(position))
		{
			MenuPage.lvlcoins_collect=0;
			Application.LoadLevel("MenuPage");
			Time.timeScale=1;
		}
		
		if (closeBtn.guiTexture.GetScreenRect().Contains(position))
		{
			if (pauseval==1)
			{
				Debug.Log("Close Clicked>>>>>");
				GameManager.Instance.currentState = PageState.INGAME;
				pauseup.GetComponent<ButtonAnims>().ReverseAll();
				pausedown.GetComponent<ButtonAnims>().ReverseAll();
				Time.timeScale=1;
				StopCoroutine("forpause");
				pauseval=0;
			}
		}
		// Tutorial chain: each step needs the previous step's flag set and its own flag clear, so
		// the steps run in order and once. Example: a tap on accelerate_temp after the start page
		// closes hides the speed prompt and shows flight_take_up_down.
		if(MenuPage.currentLevel == 1)
		{
			if(accelerate_temp.guiTexture.GetScreenRect().Contains(position) && !fspeed_control && start_page_flag)
			{
				levelhelp_speed_control.guiTexture.enabled=false;
				flight_take_up_down.guiTexture.enabled=true;
				fspeed_control=true;
			}	
			if (accelerate_temp_left.guiTexture.GetScreenRect().Contains(position) && !ftakeup_down && fspeed_control)
			{
				flight_take_up_down.guiTexture.enabled=false;
				flight_rotate_tilt.guiTexture.enabled=true;
				Invoke("disable_rotate_tilt_help",4f);
				ftakeup_down=true;
			}
			// The rotate-tilt step can be advanced early by tap; otherwise
			// disable_rotate_tilt_help moves to the stars prompt after four seconds.
			if (flight_rotate_tilt.guiTexture.GetScreenRect().Contains(position) && !frotate_tilt && ftakeup_down)
			{
				flight_rotate_tilt.guiTexture.enabled=false;
				collect_all_stars.guiTexture.enabled=true;	
				iTween.MoveTo(collect_all_stars.gameObject,iTween.Hash("y",0.16f,"time",1,"delay",0.01,"easetype","easeOutExpo"));
				Invoke("disable_collectallstar_help",4f);
				frotate_tilt = true;		
			}	
			// Hides the stars prompt, but lvlhelp clears only when disable_collectallstar_help
			// runs.
			if (collect_all_stars.guiTexture.GetScreenRect().Contains(position) && !fcollect_all_star && frotate_tilt)
			{
				fcollect_all_star = true;
				collect_all_stars.guiTexture.enabled=false;
			}
		}
	}
	
	/// <summary>
	/// Invoked two seconds after Start on level 1; setting start_page_flag unlocks the first
	/// tutorial tap.
	/// </summary>
	private void startpagedisabled()
	{
		start_page_flag = true;
		start_page.guiTexture.enabled=false;
		levelhelp_speed_control.guiTexture.enabled=true;
	}

	/// <summary>
	/// Repeats the tap step's work, including scheduling disable_collectallstar_help, without
	/// setting frotate_tilt.
	/// </summary>
	void disable_rotate_tilt_help()
	{
		flight_rotate_tilt.guiTexture.enabled=false;
		iTween.MoveTo(collect_all_stars.gameObject,iTween.Hash("y",0.16f,"time",1,"delay",0.01,"easetype","easeOutExpo"));
		collect_all_stars.guiTexture.enabled=true;
		Invoke("disable_collectallstar_help",4f);
	}
	/// <summary>
	/// Clearing lvlhelp is what lets the pause button open the menu.
	/// </summary>
	void disable_collectallstar_help()
	{
		collect_all_stars.guiTexture.enabled=false;
		lvlhelp = false;
	}
	
	/// <summary>
	/// Static, so it outlives scene loads; Start resets it on level 1, the only level that reads
	/// it.
	/// </summary>
	public static bool fspeed_control=false;
	
	/// <summary>
	/// Lets the panel animations play for two seconds of scaled time before game time stops.
	/// </summary>
	IEnumerator forpause()
	{
		yield return new WaitForSeconds(2);
		Time.timeScale=0;
	}

	/// <summary>
	/// Items tagged "bg" fill the screen; others are resized against a 1280 by 480 reference.
	/// Example: a 128 by 64 inset gives xval 2, xdashval 48, ydashval 10 and zval 20, so on an
	/// 800-pixel-wide screen it becomes 80 by 40, keeping its share of width and its aspect ratio.
	/// </summary>
	void resolutionIndependent ()
	{
		foreach (GUITexture screen in allscreens)
		{
			if (screen.gameObject.tag != "bg")
			{
				buttoncalculations(screen.pixelInset.width,screen.pixelInset.height,1280,480);
				screen.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
			}
			else
			{
				screen.pixelInset = new Rect(0,0,Screen.width,Screen.height);
			}
		}
	}
	/// <summary>
	/// Scratch results of buttoncalculations, overwritten for each texture.
	/// </summary>
	private float xval;
	void xfun(float buttonwidth,float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	private float xdashval;
	void xdashfun(float buttonwidth, float pageres , float minscreen)
	{
		xdashval = (buttonwidth*minscreen)/pageres;
	}
	private float ydashval;
	void ydashfun(float minscreen , float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	private float zval;
	void zfun()
	{
		zval = xval*ydashval;
	}
	/// <summary>
	/// Order matters: ydashfun reads xdashval and zfun reads xval and ydashval, so each result must
	/// be stored before the next step. A zero inset height makes xval infinite.
	/// </summary>
	void buttoncalculations (float buttonwidth,float buttonheight , float pageres , float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
}
