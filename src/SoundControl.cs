/*
 * Plays menu and game music, sound effects and layered engine sounds, and turns the settings
 * sliders into volumes and a graphics quality level. Volume and quality live in static fields
 * shared with PlayerPrefsData, which fills the volume fields when it loads. Each slider change is
 * saved back through PlayerPrefsData. Engine sounds move through start, idle, accelerate and coast
 * clips driven by the Play_Bike methods, with Motorcycle_Controller.crashed and bPaused holding
 * them off.
 */
using UnityEngine;
using System.Collections;

public class SoundControl : MonoBehaviour {
	
	//Playerprefs script
	PlayerPrefsData playerPrefsData;
	
	//settings menu toggle
	public static bool bSettingsMenu = false;

	//sound settings
	public static bool bSound;
    public static bool bPaused;
	public static float fSoundLevel;
	public static float fMusicLevel;
	public static int iQualityLevel;
	
	//sliders
	public UISlider soundSlider;
	public UISlider musicSlider;
	public UISlider qualitySlider;
	
	//music
	public AudioSource menuBGM;
	public AudioSource gameBGM;
	
	//sound effects
	public AudioSource[] menuSounds;
    public AudioSource[] otherSounds;
    public AudioSource[] bikeSounds;
	
	//bike sound toggle
	bool bikeAccel;

	// Use this for initialization
	void Start () {
		//get player prefs
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		iQualityLevel = playerPrefsData.GetQualityLevel();
		
	//sliders
		soundSlider.value = fSoundLevel;
		musicSlider.value = fMusicLevel;
		// Quality is stored as an integer from 0 to 5 while the slider runs from 0 to 1, so level
		// 3 shows as 0.6.
		qualitySlider.value = iQualityLevel / 5f;
		QualitySettings.SetQualityLevel(iQualityLevel);
		
		// These also write the slider values back to PlayerPrefsData and apply them to the
		// AudioSources.
		MusicSliderChange(); //set the music volume box
		SoundSliderChange(); //set the sound effects volume box
		  
        menuBGM.Play();//start playing the music
	}
	
	//music pausing/playing
	public void Play_Music_Menu(){
		menuBGM.Play();
		gameBGM.Stop();
	}
	
	public void ResetMenuMusicVolume(){ //called when we are in the settings menu to change the music level
		menuBGM.volume = fMusicLevel;
	}
	
	public void Play_Music_Game(){
		menuBGM.Stop();
		gameBGM.Play();
	}
	
	public void Stop_Music_Game(){
		gameBGM.Stop();
	}
	
	public void StopAllMusic(){
		menuBGM.Stop();
		gameBGM.Stop();
	}

	//menu sounds
    public void Play_MenuSound(int index)
    {
		menuSounds[index].Play();
    } 

	//other sounds
    public void Play_OtherSounds(int index) {
		otherSounds[index].Play();
	}
	
	public void Play_Bones(){
		if(!otherSounds[4].isPlaying){
			otherSounds[4].Play();
		}
	}
	
	//bike sounds
	public void Play_BikeSounds(int index){
		if(!bikeSounds[index].isPlaying && !Motorcycle_Controller.crashed){
			bikeSounds[index].Play();
		}
	}
	
	public void Play_BikeStart() {
		if(!Motorcycle_Controller.crashed){
			bikeSounds[0].Play();
			StartCoroutine(BikeStarted());
		}
	}
	
	/// <summary>
	/// Waits for the start clip to end and for any pause to lift, then moves on to the idle loop
	/// unless the bike has crashed meanwhile.
	/// </summary>
	IEnumerator BikeStarted(){
		while(bikeSounds[0].isPlaying || bPaused){
			yield return new WaitForEndOfFrame();
		}				
		if(!Motorcycle_Controller.crashed && !bPaused){
			bikeSounds[1].Play();
		}
	}
	
	public void Play_BikeMove() {				
		if(!bikeSounds[2].isPlaying && !Motorcycle_Controller.crashed){
			bikeSounds[2].Play();
		}
		bikeSounds[4].Stop();
		bikeSounds[1].Stop();
		
		// Remembered so the next Play_BikeLeave plays the coast clip instead of going straight to
		// idle.
		bikeAccel = true;
	}
	
	public void Play_BikeLeave(){
		//play coast/idle sounds
		if(!bikeSounds[4].isPlaying && !Motorcycle_Controller.crashed) {
			// After accelerating, a release plays clip 4 once. Later calls see bikeAccel false
			// and, once clip 4 has ended, start idle clip 1.
			if(bikeAccel){
				bikeSounds[4].Play();
			}
			else if(!bikeSounds[1].isPlaying && !bPaused){
				bikeSounds[1].Play();
			}
		}
		
		bikeSounds[2].Stop();
		bikeAccel = false;
	}
	
	//stop menu sounds
	public void Stop_MenuSound(int index)
    {
		menuSounds[index].Stop();
    } 

	//stop other sound
    public void Stop_OtherSounds(int index) {
		otherSounds[index].Stop();
	}
	
	//stop bike sounds
	public void Stop_BikeSounds(int index){		
		bikeSounds[index].Stop();
	}
	
	public void StopAllSounds(){
		// Each loop assumes at least five entries in its array.
		for(int i = 0; i < 5; i++){
			Stop_MenuSound(i);
		}
		for(int i = 0; i < 5; i ++){
			Stop_OtherSounds(i);
		}
		for(int i = 0; i < 5; i ++){
			Stop_BikeSounds(i);
		}
	}
	
	public void MusicSliderChange(){
		fMusicLevel = musicSlider.value;
		SetMusicVolume();
		playerPrefsData.SetMusicLevel(fMusicLevel);
	}
	
	public void SoundSliderChange(){
		fSoundLevel = soundSlider.value;
		SetSoundVolume();
		playerPrefsData.SetSoundLevel(fSoundLevel);
	}
	
	public void SetQuality(){
		// Truncates, so a slider value of 0.59 gives 2, not 3.
		iQualityLevel = (int)(qualitySlider.value * 5);
		QualitySettings.SetQualityLevel(iQualityLevel);
		playerPrefsData.SetQualityLevel(iQualityLevel);
	}
	
	//set sound levels
	private void SetMusicVolume(){
		menuBGM.volume = fMusicLevel;
		gameBGM.volume = fMusicLevel;

		playerPrefsData.SetMusicLevel(fMusicLevel);
	}
	
	private void SetSoundVolume(){
		for(int i = 0; i < 5; i ++){
			menuSounds[i].volume = fSoundLevel;
			otherSounds[i].volume = fSoundLevel;
			bikeSounds[i].volume = fSoundLevel;
		}

		// With fSoundLevel 0.8, the claps and bike clip 3 get 0.5 and the back button gets 0.64.
		otherSounds[3].volume = fSoundLevel / 1.6f; //fix the volume on claps
		menuSounds[1].volume = fSoundLevel / 1.25f; //fix volume on back button
		bikeSounds[3].volume = fSoundLevel / 1.6f;
		
		// In the settings menu, the back-button sound plays as an audible preview of the new
		// level.
		if(bSettingsMenu){
			Play_MenuSound(1);
		}
		
		playerPrefsData.SetSoundLevel(fSoundLevel);
	}
	

}
