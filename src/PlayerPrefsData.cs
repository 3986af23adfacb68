/*
 * Keeps an in-memory copy of saved game progress and settings, and mirrors each change into
 * PreviewLabs.PlayerPrefs under a fixed key per value. Start sizes the arrays and loads every key
 * once, so the indexed getters and setters need that load to have run first. Each setter updates
 * its field and the store together, and Save calls Flush so the store is written out. Loading also
 * pushes the saved sound and music levels into SoundControl's static fields, which SoundControl's
 * sliders read.
 */
using UnityEngine;

public class PlayerPrefsData : MonoBehaviour {
	//retrieved data
	int[] iLevelScores;
	int[] iLevelStarCount;
	int iTotalScore;
	bool bSound;
	int iUnlockedLevels;
	int iTotalMoney;
	bool[] bRiderOwned;
	bool[] bAchievementStatus;
	int iTotalStars;
	int iTotalStunts;
	int iReportedStars;
	int iReportedStunts;
	float fSoundLevel;
	float fMusicLevel;
	int iQualityLevel;
	bool bGameCompleted;
	bool bikeReady1;
	bool bikeReady2;

	
	void Start(){
		// These sizes fix the valid ranges: 20 levels, 10 achievements and 3 riders. They must be
		// allocated before GetPlayerPrefs fills them.
		iLevelScores = new int[20];
		iLevelStarCount = new int[20];
		bAchievementStatus = new bool[10];
		bRiderOwned = new bool[3];
		GetPlayerPrefs();
	}
	
	void Update(){
	}
	
	void GetPlayerPrefs(){
		bSound = PreviewLabs.PlayerPrefs.GetBool("bSound", true);
		iUnlockedLevels = PreviewLabs.PlayerPrefs.GetInt("iUnlockedLevels", 0);
		for(int i = 0; i < 20; i++){
			// Per-level keys append the index, so level 4 reads "iLevelScores4". A missing key
			// reads as 0.
			iLevelScores[i] = PreviewLabs.PlayerPrefs.GetInt("iLevelScores" + i, 0);
			iLevelStarCount[i] = PreviewLabs.PlayerPrefs.GetInt("iLevelStarCount" + i, 0);
		}
			iTotalScore = PreviewLabs.PlayerPrefs.GetInt("iTotalScore", 0);
			iTotalMoney = PreviewLabs.PlayerPrefs.GetInt("iTotalMoney", 0);
		// Only rider 0 defaults to owned, so a fresh save starts with that rider and the other two
		// not owned.
		bRiderOwned[0] = PreviewLabs.PlayerPrefs.GetBool("bRiderOwned0", true);
		bRiderOwned[1] = PreviewLabs.PlayerPrefs.GetBool("bRiderOwned1", false);
		bRiderOwned[2] = PreviewLabs.PlayerPrefs.GetBool("bRiderOwned2", false);
		for(int i = 0; i < 10; i++){
			bAchievementStatus[i] = PreviewLabs.PlayerPrefs.GetBool("bAchievementStatus" + i, false);
		}
			iTotalStars = PreviewLabs.PlayerPrefs.GetInt("iTotalStars", 0);
			iTotalStunts = PreviewLabs.PlayerPrefs.GetInt("iTotalStunts", 0);
			iReportedStars = PreviewLabs.PlayerPrefs.GetInt("iReportedStars", 0);
			iReportedStunts = PreviewLabs.PlayerPrefs.GetInt("iReportedStunts", 0);
			// The chained assignment sets both the local copy and SoundControl's static level.
			// With no saved value, both become 1.0.
			SoundControl.fSoundLevel = fSoundLevel = PreviewLabs.PlayerPrefs.GetFloat("fSoundLevel", 1.0f);
			SoundControl.fMusicLevel = fMusicLevel = PreviewLabs.PlayerPrefs.GetFloat("fMusicLevel", 1.0f);
			// When nothing is saved, the default is the quality level Unity is currently running
			// at.
			iQualityLevel = PreviewLabs.PlayerPrefs.GetInt("iQualityLevel", QualitySettings.GetQualityLevel());
			bGameCompleted = PreviewLabs.PlayerPrefs.GetBool("bGameCompleted", false);
			bikeReady1 = PreviewLabs.PlayerPrefs.GetBool("bikeReady1", false);
			bikeReady2 = PreviewLabs.PlayerPrefs.GetBool("bikeReady2", false);
	}
	
	public void Save(){
		// Setters only hand values to PreviewLabs.PlayerPrefs, and this Flush is what writes them
		// out. Call it after a batch of changes to persist them.
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public bool GetSoundStatus(){
		return bSound;
	}
	
	public int GetUnlockedLevelCount(){
		return iUnlockedLevels;
	}
	
	public int GetTotalMoney(){
		return iTotalMoney;
	}
	
	public int GetLevelScore(int level){
		// Indexes the array directly, so level must be 0 to 19 or an IndexOutOfRangeException is
		// thrown.
		return iLevelScores[level];
	}
	
	public int GetLevelStarCount(int level){
		return iLevelStarCount[level];
	}
	
	public int GetTotalScore(){
		return iTotalScore;
	}
	
	public bool GetRiderOwnedStatus(int rider){
		return bRiderOwned[rider];
	}
	
	public bool GetAchievementStatus(int achievement){
		return bAchievementStatus[achievement];
	}
	
	public int GetTotalStarCount(){
		return iTotalStars;
	}
	
	public int GetTotalStuntCount(){
		return iTotalStunts;
	}
	
	public int GetReportedStarCount(){
		return iReportedStars;
	}
	
	public int GetReportedStuntCount(){
		return iReportedStunts;
	}
	
	public float GetSoundLevel(){
		return fSoundLevel;
	}

	public float GetMusicLevel(){
		return fMusicLevel;
	}
	
	public int GetQualityLevel(){
		return iQualityLevel;
	}
	
	public bool GetGameCompleteStatus(){
		return bGameCompleted;
	}
	
	public bool GetBikeReadyStatus_1(){
		return bikeReady1;
	}
	
	public bool GetBikeReadyStatus_2(){
		return bikeReady2;
	}
	
	//setters
	public void SetSoundStatus(bool value){
		bSound = value;
		PreviewLabs.PlayerPrefs.SetBool("bSound", value);
	}
	
	public void SetUnlockedLevelCount(int value){
		// Only ever raises the count: with 5 stored, a value of 3 is ignored and 7 is stored and
		// saved.
		if(value > iUnlockedLevels){
			iUnlockedLevels = value;
			PreviewLabs.PlayerPrefs.SetInt("iUnlockedLevels", value);
		}
	}
	
	public void IncrementTotalMoney(int value){
		// Adds to the running total, so a negative value subtracts. SetTotalMoney replaces the
		// total instead.
		iTotalMoney += value;
		PreviewLabs.PlayerPrefs.SetInt("iTotalMoney", iTotalMoney);
	}
	
	public void SetTotalMoney(int value){
		iTotalMoney = value;
		PreviewLabs.PlayerPrefs.SetInt("iTotalMoney", value);
	}

	
	public void SetRiderOwnedStatus(int rider, bool value){
		bRiderOwned[rider] = value;
		// The key is built from the index, matching the "bRiderOwned0" to "bRiderOwned2" keys read
		// at load.
		PreviewLabs.PlayerPrefs.SetBool("bRiderOwned" + rider, value);
	}
	
	public void SetLevelScore(int level, int value){
		iLevelScores[level] = value;
		PreviewLabs.PlayerPrefs.SetInt("iLevelScores" + level, value);
	}
	
	/// <summary>
	/// Recomputes the total from all 20 level scores rather than adding a delta, so call it after
	/// SetLevelScore. For example, scores of 100 and 250 with zeros elsewhere give 350.
	/// </summary>
	public void SetTotalScore(){
		iTotalScore = 0;
		for(int i = 0; i < 20; i++){
			iTotalScore += iLevelScores[i];
		}
		PreviewLabs.PlayerPrefs.SetInt("iTotalScore", iTotalScore);
	}
	
	public void SetLevelStarCount(int level, int value){
		iLevelStarCount[level] = value;
		PreviewLabs.PlayerPrefs.SetInt("iLevelStarCount" + level, value);
	}
	
	
	public void SetAchievementStatus(int achievement, bool value){
		bAchievementStatus[achievement] = value;
		PreviewLabs.PlayerPrefs.SetBool("bAchievementStatus" + achievement, value);
	}
	
	/// <summary>
	/// Same recompute as SetTotalScore, summing the 20 per-level star counts, so call it after
	/// SetLevelStarCount.
	/// </summary>
	public void SetTotalStarCount(){
		iTotalStars = 0;
		for(int i = 0; i < 20; i++){
			iTotalStars += iLevelStarCount[i];
		}
		PreviewLabs.PlayerPrefs.SetInt("iTotalStars", iTotalStars);
	}
	
	public void IncrementTotalStuntCount(int value){
		// Adds to the stored stunt total rather than replacing it.
		iTotalStunts += value;
		PreviewLabs.PlayerPrefs.SetInt("iTotalStunts", iTotalStunts);
	}
	
	public void SetReportedStarCount(int value){
		iReportedStars = value;
		PreviewLabs.PlayerPrefs.SetInt("iReportedStars", value);
	}
	
	public void SetReportedStuntCount(int value){
		iReportedStunts = value;
		PreviewLabs.PlayerPrefs.SetInt("iReportedStunts", value);
	}
	
	public void SetSoundLevel(float value){
		fSoundLevel = value;
		PreviewLabs.PlayerPrefs.SetFloat("fSoundLevel", value);
	}
	
	public void SetMusicLevel(float value){
		fMusicLevel = value;
		PreviewLabs.PlayerPrefs.SetFloat("fMusicLevel", value);
	}
	
	public void SetQualityLevel(int value){
		iQualityLevel = value;
		PreviewLabs.PlayerPrefs.SetInt("iQualityLevel", value);
	}
	
	public void SetGameCompleteStatus(bool value){
		bGameCompleted = value;
		PreviewLabs.PlayerPrefs.SetBool("bGameCompleted", value);
	}
	
	public void SetBikeReadyStatus_1(bool value){
		bikeReady1 = value;
		PreviewLabs.PlayerPrefs.SetBool("bikeReady1", value);
	}
	
	public void SetBikeReadyStatus_2(bool value){
		bikeReady2 = value;
		PreviewLabs.PlayerPrefs.SetBool("bikeReady2", value);
	}
}
