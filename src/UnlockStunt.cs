/*
 * Shows the new-stunt notice only on the first enable at level 6; the static flag hides it on
 * every later enable.
 */
using UnityEngine;

public class UnlockStunt : MonoBehaviour 
{
	private static bool stuntUnlocked = false;
	public GameObject newStunt;
	
	// Use this for initialization
	void Awake () 
	{
		newStunt.SetActive(false);
	}
	
	void OnEnable () 
	{
		if (CakeFactory.iCurrentLevel == 6 && !stuntUnlocked)
		{
			newStunt.SetActive(true);
			stuntUnlocked = true;
		}
		else
		{
			newStunt.SetActive(false);
		}
	}
}
