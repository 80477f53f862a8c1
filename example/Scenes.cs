/*
 * Builds each scene's objects in code when Frames.Load calls Build, which Host registers as
 * Frames.buildScene, and prints the live scene for the show command. Any name that LevelNumber
 * accepts gets the same level layout. Obj, Tex, Text and Cam make GameObjects that add themselves
 * to Frames.objects, so the order of creation here is the order in which scripts get Start and
 * Update and the order in which Show prints. Public fields are set right after AddComponent,
 * before the first frame runs Start.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene in code, with the objects, names, tags, parents and public fields that a
/// scene file would hold, and prints what the screen shows.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The build list: LoadSceneFromInput's number keys 1 to 5 load the first five.
	/// </summary>
	public static readonly string[] BuildList = { "Demo", "Loading", "MenuPage", "level1", "LevelComplete", "LevelFailed" };

	/// <summary>
	/// False when there is no such scene; any "levelN" is a level.
	/// </summary>
	public static bool Build(string name)
	{
		switch (name)
		{
		case "Demo":
			Demo();
			break;
		case "Loading":
			LoadingScene();
			break;
		case "MenuPage":
			Cam();
			Obj("MenuPage").AddComponent<MenuPage>();
			Obj("GPlus").AddComponent<GPlus>();
			break;
		case "LevelComplete":
		case "LevelFailed":
			ResultPage(name == "LevelComplete");
			break;
		default:
			// A false return makes Frames.Load put the old scene's objects back and log a warning;
			// nothing has been built yet on this path.
			if (LevelNumber(name) < 0)
				return false;
			Level();
			break;
		}
		return true;
	}

	/// <summary>
	/// N for a scene named "levelN", else -1.
	/// </summary>
	public static int LevelNumber(string name)
	{
		int level;
		// The prefix check is case-sensitive, and the rest must parse as an int: "level12" gives
		// 12, "level" or "levels" gives -1, and "level-3" gives -3, which callers treat as no
		// level.
		return name.StartsWith("level") && int.TryParse(name.Substring(5), out level) ? level : -1;
	}

	/// <summary>
	/// The parent link is set on the transform only; x and y stay absolute, so a child is not
	/// placed relative to its parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// A GUITexture with a 128 by 64 inset at x, y in screen fractions.
	/// </summary>
	static GUITexture Tex(string name, GameObject parent, float x, float y, string tag = "Untagged")
	{
		GameObject g = Obj(name, parent, x, y);
		g.tag = tag;
		GUITexture tex = g.AddComponent<GUITexture>();
		// With Screen at 1280 by 800, an object at 0.45, 0.7 gets a screen rect at x 576, y 560,
		// 128 by 64.
		tex.pixelInset = new Rect(0f, 0f, 128f, 64f);
		return tex;
	}

	static GUIText Text(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<GUIText>();
	}

	static Camera Cam()
	{
		// Camera.main returns the first camera it finds, so each scene makes its own; loading
		// takes the old scene's objects out of Frames.objects.
		return Obj("Main Camera").AddComponent<Camera>();
	}

	static void Demo()
	{
		Cam();
		GameObject lit = Obj("LitObject");
		lit.AddComponent<Renderer>();
		lit.AddComponent<EVREREL_LightingMaterialController>();
		Light light = Obj("MovableLight", null, 0f, 5f).AddComponent<Light>();
		GameObject plane = Obj("ShadowPlane");
		plane.AddComponent<Renderer>().material.SetFloat("_Opacity", 1f);
		plane.AddComponent<EVREREL_ShadowOpacityController>()._movableLight = light;
		plane.AddComponent<RotatePlaneOnPress>()._degreesPerSecond = 90f;
		Obj("Mover").AddComponent<MoveAlongSide>()._speed = 2f;
		Obj("SceneKeys").AddComponent<LoadSceneFromInput>();
		Obj("SelfDestroy").AddComponent<selfdestroy>();
	}

	static void LoadingScene()
	{
		Cam();
		GameObject root = Obj("Loading");
		Loading loading = root.AddComponent<Loading>();
		loading.LoadingBG = Tex("LoadingBG", root, 0f, 0f, "bg");
		loading.text = Tex("LoadingText", root, 0.4f, 0.5f);
		loading.fontStyle = new GUIStyle();
		loading.LoadingBar = new Texture[] { new Texture(), new Texture() };
	}

	/// <summary>
	/// The pause panels start off screen and slide in by their ButtonAnims offset.
	/// </summary>
	static void Level()
	{
		GameObject root = Obj("PausePages");
		PausePages pages = root.AddComponent<PausePages>();
		pages.cam = Cam();
		// ButtonAnims gathers the GUITextures below it in Start on the first frame, after Build
		// has made every child here, so a button must be parented to pauseup or pausedown to
		// slide.
		pages.pauseup = Obj("pauseup", root);
		pages.pauseup.AddComponent<ButtonAnims>().offset = new Vector3(0f, -0.5f, 0f);
		pages.pausedown = Obj("pausedown", root);
		pages.pausedown.AddComponent<ButtonAnims>().offset = new Vector3(0f, 0.5f, 0f);
		// CloseBtn starts at y 1.2, above the screen; ButtonAnims adds -0.5 to bring it to 0.7,
		// and pausedown's +0.5 takes RetryBtn and HomeBtn from -0.3 to 0.2.
		Tex("CloseBtn", pages.pauseup, 0.45f, 1.2f);
		Tex("RetryBtn", pages.pausedown, 0.3f, -0.3f);
		Tex("HomeBtn", pages.pausedown, 0.55f, -0.3f);
		Tex("PausePageBtn", root, 0.9f, 0.85f);
		Tex("help_start_page", root, 0.2f, 0.75f);
		Tex("ingame_speed_control", root, 0.1f, 0.5f);
		Tex("ingame_flight_take_up_down", root, 0.3f, 0.5f);
		Tex("ingame_rotate_tilt_flight", root, 0.5f, 0.5f);
		Tex("ingame_collect_all_stars", root, 0.7f, 0.5f);
		Tex("accelerate_temp", root, 0.85f, 0.05f);
		Tex("accelerate_temp_left", root, 0.05f, 0.05f);
	}

	static void ResultPage(bool complete)
	{
		GameObject root = Obj(complete ? "LevelCompletPage" : "LevelFailedPage");
		Camera cam = Cam();
		GameObject page = Tex(complete ? "LevelCompletePage" : "lvlFailPage", root, 0f, 0f, "bg").gameObject;
		Tex("HomeBtn", root, 0.2f, 0.2f);
		Tex("RetryBtn", root, 0.45f, 0.2f);
		Tex(complete ? "NextBtn" : "Fb", root, 0.7f, 0.2f);
		Tex("Achivement", root, 0.05f, 0.85f);
		Tex("LeaderBoard", root, 0.2f, 0.85f);
		// OBMENOAdsManager.Instance looks the manager up among the scene's components, so each
		// result scene makes its own.
		Obj("OBMENOAdsManager").AddComponent<OBMENOAdsManager>();
		if (complete)
		{
			Tex("Share", root, 0.85f, 0.85f);
			LevelCompletPage p = root.AddComponent<LevelCompletPage>();
			p.LevelCompletePage = page;
			p.cam = cam;
			p.coins = Text("coins", root);
			p.lvlScoreTxt = Text("lvlScoreTxt", root);
			p.timeBonusTxt = Text("timeBonusTxt", root);
			p.totalScoreTxt = Text("totalScoreTxt", root);
			p.guiStyle = new GUIStyle();
		}
		else
		{
			LevelFailedPage p = root.AddComponent<LevelFailedPage>();
			p.lvlFailPage = page;
			p.cam = cam;
			p.coins = Text("coins", root);
			p.lvlScoreTxt = Text("lvlScoreTxt", root);
			p.totalScoreTxt = Text("totalScoreTxt", root);
			p.guiStyle = new GUIStyle();
		}
	}

	/// <summary>
	/// Each object with its position (its scale and rotation where not the default), GUITexture,
	/// GUIText and material; the +1 button; the game's state and saved keys.
	/// </summary>
	public static void Show()
	{
		foreach (GameObject g in Frames.objects)
		{
			Transform t = g.transform;
			string line = "  " + g.name + " at " + t.position;
			// Scale is printed only when it differs from 1, 1, 1, and rotation only when w is not
			// exactly 1; a 90 degree turn about y has w near 0.707 and is printed.
			if (t.localScale.x != 1f || t.localScale.y != 1f || t.localScale.z != 1f)
				line += " scale " + t.localScale;
			if (t.rotation.w != 1f)
				line += " rotation " + t.rotation;
			GUITexture tex = g.GetComponent<GUITexture>();
			if (tex != null)
				line += (tex.enabled ? " shown " : " hidden ") + tex.GetScreenRect();
			GUIText text = g.GetComponent<GUIText>();
			if (text != null)
				line += " text \"" + text.text + "\" size " + text.fontSize;
			Renderer r = g.GetComponent<Renderer>();
			if (r != null)
				line += " material " + string.Join(", ", r.material.floats.Select(f => f.Key + " " + f.Value));
			Console.WriteLine(line);
		}
		// current is static and survives scene loads, so the last button made is still printed
		// after the menu is left.
		AN_PlusButton plus = AN_PlusButton.current;
		if (plus != null)
			Console.WriteLine("  +1 button " + (plus.isShown ? "shown" : "hidden") + ", " + plus.url + ", gravity " + plus.gravity + ", at " + plus.x + ", " + plus.y + ", refreshed " + plus.refreshes + " times");
		Console.WriteLine("scene " + Application.loadedLevelName + ", state " + GameManager.Instance.currentState + ", timeScale " + Time.timeScale + ", currentLevel " + MenuPage.currentLevel);
		// A key that was never set prints 0, the value GetInt returns for it.
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", new[] { GameEnums.Totalscore, GameEnums.timeRemained, GameEnums.TotalUnlockedLevs }.Select(k => k + " " + PlayerPrefs.GetInt(k))));
	}
}
