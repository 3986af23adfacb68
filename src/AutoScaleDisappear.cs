/*
 * Plays a scale tween and a menu sound each time the object is enabled, then deactivates the
 * object about one second later.
 */
using UnityEngine;

public class AutoScaleDisappear : MonoBehaviour {

	private float fTimer;
	
	void OnEnable ()
	{
		ResetScale();
	}
	
	public void ResetScale ()
	{
		gameObject.GetComponent<TweenScale>().ResetToBeginning();
		gameObject.GetComponent<TweenScale>().enabled = true;
		fTimer = 1;
		
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_MenuSound(4);
	}
	
	void Update () 
	{
		if (fTimer <= 0)
		{
			gameObject.SetActive(false);
			// Rewinds the tween so the next OnEnable starts it from the beginning.
			gameObject.GetComponent<TweenScale>().ResetToBeginning();
			fTimer = 1;
		}
		else
		{
			fTimer -= Time.deltaTime;
		}
	}
}
