/*
 * Each enable hides, shrinks and rewinds the first three stars, then shows the first iStars of
 * them and starts their scale tweens.
 */
using UnityEngine;

public class StarAnim : MonoBehaviour {

	public GameObject[] stars;
	
	public static int iStars;
	
	void OnEnable () 
	{
		for (int i = 0; i < 3; i++)
		{
			stars[i].SetActive(false);
			stars[i].transform.localScale = Vector3.zero;
			stars[i].GetComponent<TweenScale>().ResetToBeginning();
		}
		
		if (iStars > 0)
		{
			for (int i = 0; i < iStars; i++)
			{
				stars[i].SetActive(true);
				stars[i].GetComponent<TweenScale>().enabled = true;
			}
		}
	}
	
	void Update () {
	
	}
}
