/*
 * Drives a level button: each enable makes it pop in with a scale tween, it scales up on hover and
 * down on click, and it loads its level only when the saved unlocked count reaches its number.
 */
using UnityEngine;

public class LevelLockStatus : MonoBehaviour 
{
	private PlayerPrefsData playerPrefsData;
	private LevelData levelData;
	
	public int levelNumber;
	public float scaleTime;
	public float scaleDelay;
	
	private Vector3 defaultScale;
	private Vector3 hoverScale;
	private Vector3 clickScale;
	
	// Use this for initialization
	void Start () 
	{
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		levelData = GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>();
	}
	
	void OnEnable()
	{
		//Default animation scale
		defaultScale = Vector3.one;
		hoverScale = defaultScale * 1.05f;
		clickScale = defaultScale * 0.9f;
		
		//Pop in animation
		iTween.Stop (this.gameObject);
		// Sets x and y scale to zero so the tween to 1 grows the button from nothing; the Stop
		// call before it keeps earlier hover tweens from interfering.
		this.transform.localScale = new Vector3(0,0,1);
		iTween.ScaleTo(this.gameObject, iTween.Hash(	"x", 1, 
														"y", 1, 
														"time", scaleTime, 
														"easeType", "easeOutBack",
														"delay", (scaleDelay + 0.01f)));
	}
	
	//Scaling
	public void HoverOut ()
	{
		iTween.ScaleTo(this.gameObject, defaultScale, 0.2f);
	}
	
	public void HoverIn ()
	{
		iTween.ScaleTo(this.gameObject, hoverScale, 0.2f);
	}
	
	public void Click ()
	{
		iTween.ScaleTo(this.gameObject, clickScale, 0.2f);
    }
	
	//Level load
	public void LoadLevel ()
	{
		// With an unlocked count of 5, for example, level 5 loads and a click on level 6 is
		// ignored.
		if (GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetUnlockedLevelCount() >= levelNumber)
		{
            CakeFactory.iCurrentLevel = levelNumber;
            LoadLevelForSure();
        }
	}

    /// <summary>
    /// Skips the unlock check and loads whatever level is already stored in CakeFactory, using the
    /// LevelData cached in Start.
    /// </summary>
    public void LoadLevelForSure()
    {
        //Click level
        GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ClickLevel();

        //Load level
        levelData.LoadLevel();
    }
}
