using UnityEngine;

/// <summary>
/// Used in pairs: the lock copy hides itself once the level is unlocked, the number copy shows its
/// icon while locked.
/// </summary>
public class LevelLockSwitch : MonoBehaviour 
{
	public bool isLock;
	public GameObject icon;
	public int levelNumber;
	
	// Use this for initialization
	void OnEnable () 
	{
		if (GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetUnlockedLevelCount() >= levelNumber)
		{
			//Should show icon
			if (isLock)
			{
				icon.SetActive(true);
				gameObject.SetActive(false);
			}
			//Shouldn't show number
			else
			{
				icon.SetActive(false);
			}
		}
		else
		{
			//Should show number
			if (isLock)
			{
				icon.SetActive(false);
				gameObject.SetActive(true);
			}
			//Shouldn't show icon
			else
			{
				icon.SetActive(true);
			}
		}
	}
}
