/*
 * Loading screen: Start stretches the background and sizes the text texture, Update eases progress
 * toward 1, OnGUI draws a bar filled by that progress and stores it as a percentage, and Update
 * loads the level named in levelName once that percentage passes 99.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	public GUITexture LoadingBG;
	public GUITexture text;
	private float progress;
	private float endProgress;
	public GUIStyle fontStyle;
	public Texture[] LoadingBar;
	private float xval;
	private float xdashval, ydashval, zval;
	public static int levelnumber;
	public static string levelname;
	public static string levelName = string.Empty;
	private int proStatus;
	private static Vector3 Vec3 ;
	private void Start () 
	{	proStatus = 0;	
		endProgress = 1f;	
		LoadingBG.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		fontStyle.fontSize = 35;
		fontStyle.normal.textColor = Color.white;
		resolutionIndependent (text);
	}

	private void ChangeScene() 
	{
		Application.LoadLevel(levelName);
	}

	private void Update () 
	{
		// Covers deltaTime*0.8 of the remaining gap each frame; at 60 fps that is about 1.3% of
		// the gap per frame.
		progress = Mathf.Lerp(progress, endProgress, Time.deltaTime * 0.8f);

		// proStatus is set in OnGUI and passes 99 only once progress is about 0.995.
		if( proStatus > 99 ) 
		{
			ChangeScene();
		}
		
	}
	
	void OnGUI ()
	{
		if(LoadingBar[0] == null)
		{
			return;
		}
		setGUIScale();
		
		GUI.DrawTexture(new Rect(700,720, 450, 30), LoadingBar[0]);

		// Clips the full bar to 450*progress wide, so the fill grows from left to right.
		GUI.BeginGroup(new Rect(700,720,450*progress, 30));

		GUI.DrawTexture(new Rect(0,0, 450, 30), LoadingBar[1]);

		GUI.EndGroup();

		proStatus = System.Convert.ToInt16((progress*100));
	}
	
	private void resolutionIndependent(GUITexture o)
	{
		if(o.gameObject.tag != "bg")
		{	
			buttoncalculations(o.pixelInset.width, o.pixelInset.height, 1280.0f, 480.0f);
			// The chain reduces to width*Screen.width/1280 by height*Screen.width/1280; on a
			// 1920-wide screen a 640x60 inset becomes 960x90.
			o.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		}
		else
		{
			o.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		}
	}
	
	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight ;
	}
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth*minscreen/pageres ;
	}
	
	private void ydashfun(float minscreen,float xdashval)
	{
		ydashval = (minscreen/xdashval);
	} 
	
	private void zfun()
	{
		zval = (xval*ydashval);
	}
	
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
	public static void setGUIScale()
	{
		// Maps the 1280x800 layout onto the screen; at 1920x1080 the scale is 1.5 by 1.35.
		Vec3.x = (Screen.width / 1280.0f);
		Vec3.y = (Screen.height / 800.0f);
		Vec3.z = 1;
		
		GUI.matrix = Matrix4x4.Scale(Vec3);
	}
}
