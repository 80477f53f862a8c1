/*
 * Keeps one scene-wide plus button. Create builds it from the URL field with the package name
 * appended, sets its gravity and position, and leaves it hidden. Show and Hide toggle it and
 * record visibility in a static flag, which the resume handler reads.
 */
using UnityEngine;

public class GPlus : MonoBehaviour {

    AN_PlusButton PlusButton;
	private static GPlus _instance;
	
	private string PlusUrl = "https://market.android.com/details?id=";
    
	public static GPlus Instance {
		get {
			if (_instance == null) {
				// Finds the first GPlus in the scene on first access; it stays null if there is
				// none.
				_instance = FindObjectOfType(typeof(GPlus)) as GPlus;
			}

			return _instance;
		}
	}

    private static bool isHidden = true;
	
	public void Create () {
        // Each call appends the package name again, so Create is meant to run once per instance.
        PlusUrl += AdIDs.GamePackageName;
		Debug.LogWarning("Gplus URL :: " + PlusUrl);
		PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
		
        PlusButton.SetGravity(TextAnchor.MiddleRight);
        SetPosition(0,0);

        Hide();
	}
	
    public void Hide() {
        isHidden = true;
        if (PlusButton != null) {
            PlusButton.Hide();
        }
    }

	public void Show() {
        isHidden = false;
		if (PlusButton != null) {
			PlusButton.Show();
		}
	}
    void OnApplicationPause(bool IsPaused)
    {
        if (!IsPaused)
        {
            // Refreshes only on resume and only while shown.
            if (PlusButton != null && isHidden == false)
            {
                PlusButton.Refresh();
                Debug.Log("+1 buttons refreshed");
            }
        }
    }

	public void SetPosition(int x,int y) {
		if (PlusButton != null) {
            PlusButton.SetPosition(x,y);
		}
	}
}
