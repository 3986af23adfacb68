using UnityEngine;

/// <summary>
/// Toggles the UITexture on and off every blinkTimer seconds; the first toggle happens on the first
/// frame because fTimer starts at zero.
/// </summary>
public class BlinkUITexture : MonoBehaviour 
{
	//Public variables
	public float blinkTimer = 0.5f;
	
	//Timers
	private float fTimer;
	
	void Update ()
	{
		//Countdown timer
		fTimer -= Time.deltaTime;
		
		//Toggle texture visibility
		if (fTimer <= 0)
		{
			gameObject.GetComponent<UITexture>().enabled = !gameObject.GetComponent<UITexture>().enabled;
			fTimer = blinkTimer;
		}
	}
}
