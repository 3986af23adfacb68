/*
 * Each enable shows the button only when the current level has reached this component's level
 * number.
 */
using UnityEngine;

public class DisableButton : MonoBehaviour 
{
	public GameObject button;
	public int level;
	
	// Use this for initialization
	void OnEnable ()
	{
		if (CakeFactory.iCurrentLevel >= level)
		{
			button.SetActive(true);
		}
		else
		{
			button.SetActive(false);
		}
	}
}
