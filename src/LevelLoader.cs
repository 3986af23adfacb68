/*
 * Switches between two sets of level buttons using the arrows, and moves on to the next level
 * through LevelData and TouchZone.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour 
{
	private LevelData levelData;
	
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject levelSet_1;
	public GameObject levelSet_2;

	void Start ()
	{
		// Cached in Start, so LoadLevel_Next relies on Start having run first.
		levelData = GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>();
	}
	
	public void LeftPressed()
	{
		levelSet_1.SetActive(true);
		rightArrow.SetActive(true);
		levelSet_2.SetActive(false);
		leftArrow.SetActive(false);
	}
	
	public void RightPressed()
	{
		levelSet_1.SetActive(false);	
		rightArrow.SetActive(false);
		levelSet_2.SetActive(true);
		leftArrow.SetActive(true);
	}
	
	public void LoadLevel_Next ()
	{
		// Below level 19, the level number goes up by one and that level loads. At 19, the first
		// completion saves the completed status and shows the game-complete screen. Later
		// completions go to the home screen.
		if (CakeFactory.iCurrentLevel < 19)
		{
			CakeFactory.iCurrentLevel ++;
			levelData.LoadLevel();
			GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ClickLevel();
		}
		else
		{
			if (!GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetGameCompleteStatus())
			{
				GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().SetGameCompleteStatus(true);
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().DisplayGameComplete();
			}
			else
			{
				GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().ClickHome();
			}
		}
	}
}
