using UnityEngine;

/// <summary>
/// The colored star toggles only its texture; the grey star swaps itself with otherStar, so both
/// stay consistent.
/// </summary>
public class LevelStarStatus : MonoBehaviour 
{
	private PlayerPrefsData playerPrefsData;
	public bool isLock;
	
	public int levelNumber;
	public int starNumber;
	
	public GameObject otherStar;
	
	void OnEnable () 
	{
		if (GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetLevelStarCount(levelNumber) >= starNumber)
		{
			//Should show colored star
			if (!isLock)
			{
				gameObject.GetComponent<UITexture>().enabled = true;
			}
			//Shouldn't show grey star
			else
			{
				gameObject.SetActive(false);
				otherStar.SetActive(true);
			}
		}
		else
		{
			//Shouldn't show colored star
			if (!isLock)
			{
				gameObject.GetComponent<UITexture>().enabled = false;
			}
			//Should show grey star
			else
			{
				gameObject.SetActive(true);
				otherStar.SetActive(false);
			}
		}
	}
}
