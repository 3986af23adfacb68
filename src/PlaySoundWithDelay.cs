/*
 * Plays an audio source once, delay seconds after each enable, at the global sound level divided
 * by 1.5.
 */
using UnityEngine;

public class PlaySoundWithDelay : MonoBehaviour {
	
	//Public variables
	public AudioSource audioSource;
	public float delay;
	
	//Read-only
	private float fTimer;
	
	//Booleans
	private bool starShown;

	void OnEnable ()
	{
		fTimer = delay;
		starShown = false;
	}
		
	void Update ()
	{
		//Play audio
		if (!starShown && fTimer <= 0)
		{
			// A sound level of 0.9 gives volume 0.6.
			audioSource.volume = SoundControl.fSoundLevel / 1.5f;
			audioSource.Play();
			starShown = true;
		}
		else
		{
			fTimer -= Time.deltaTime;
		}
	}
	
}
