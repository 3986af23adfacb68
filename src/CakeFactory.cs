/*
 * Tracks one level run's score, money, stunt count, stars and a countdown bonus, and writes the
 * results into saved player data when the level ends. ResetStarsAndStuff zeroes the counters and
 * refills the bonus before a run. During play, other code calls the increment methods and
 * InstantiateStarBlast, which also refresh the HUD labels. Update drains the bonus while the
 * motorcycle is controllable. CheckStarConditions then adds the remaining bonus to the score,
 * stores any new best score, star count, money and unlock, fills the result labels and saves.
 */
using UnityEngine;

// manages the level of the game, popups, the score and star count and the save to player's pref
public class CakeFactory : MonoBehaviour
{
    /// <summary>
    /// iBonusStopScore also serves as the starting value of the countdown bonus in
    /// ResetStarsAndStuff.
    /// </summary>
    public const int iFlipScore = 100, 
                      iChristScore = 250, 
                      iSupermanScore = 150, 
                      iSideKickScore = 50, 
                      iPerfectScore = 500, 
                      iStarScore = 300, 
                      iBonusStopScore = 1000, 
                      iChristMoney = 800, 
                      iSupermanMoney = 500, 
                      iSideKickMoney = 300, 
                      iBonusStopMoney = 200;

	public const int iMaxLevel = 20;
    /// <summary>
    /// Looked up in Start on the object tagged "Cake"; CheckStarConditions reads and writes all
    /// saved progress through it.
    /// </summary>
    PlayerPrefsData playerPrefsData;
	public GameObject StarParticle;
    
    public static int iCurrentLevel = -1, iPreviousLevel = -1;
    public static float fDefaultTimeScale = 1f;
    public static int iSelectedRider = -1;
	public static bool bBonus;    
    public static bool bLevelFail, bLevelComplete;
    
    bool bFinish, bPerfectLand;
    int iStarCount;

    //level preferences
    public int[] maxBonus, starBonus;
    /// <summary>
    /// Counts down from iBonusStopScore by one every 0.1 seconds of controllable play, so 1000
    /// reaches zero after about 100 seconds; whatever is left is added to the final score.
    /// </summary>
    private int currentBonus;
    private float bonusTimer;
    
    int iCurrentScore, iCurrentMoney, iStuntCount, iFinalScore;

    //Level Complete Stat Displays
    public UILabel txtLevelScore,
                   txtHiScore,
                   txtTotalScore,
                   txtLevelMoney,
                   txtTotalMoney,
                   
                   txtCompleteScore,
                   txtCompleteMoney,

                   txtTotalMoneyGarage;

    //HUD displays
    public UILabel currentScoreDisplay;
    public UILabel bonusDisplay;
    public UILabel currentMoneyDisplay;
    public UILabel currentLevelDisplay;

	//popups
    public GameObject[] popups;

    //LevelMoney
    public int[] iLevelMoneyWon;

    void Start()
    { playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();}

    void Update()
    {
        if ((currentBonus > 0) && (Motorcycle_Controller.isControllable))
        {
            // The timer restarts at zero instead of carrying the excess, so at most one point
            // drains per frame; at 60 fps a tick lands every sixth frame, about ten per second.
            bonusTimer += Time.deltaTime;
            if (bonusTimer >= 0.1f)
            {
                currentBonus--;
                bonusDisplay.text = currentBonus.ToString();
                bonusTimer = 0f;
            }
        }        
    }

    public void ResetStarsAndStuff()
    {
        bBonus = false;
        iStarCount = 0;
        iStuntCount = 0;
        iCurrentScore = 0;
        iCurrentMoney = 0;
        bFinish = false;
        bPerfectLand = false;
        currentBonus = iBonusStopScore;

        //update HUD
        bonusDisplay.text = currentBonus.ToString();
        currentScoreDisplay.text = iCurrentScore.ToString();
        currentMoneyDisplay.text = iCurrentMoney.ToString();

        // Clears the finish-barrel flag so a new run does not begin already finished.
        RiderTrigger.bFinishBarrel = false;
        
        bLevelFail = bLevelComplete = false;
    }

    //checks the level's star rating and hands the star count to the star animation
    public void CheckStarConditions()
	{
        // Example: 1200 from stunts plus 350 bonus left gives a final score of 1550.
        iFinalScore = iCurrentScore + currentBonus;

        // Indexed by iCurrentLevel, so the level must be selected (not its initial -1) and
        // iLevelMoneyWon needs an entry for it.
        playerPrefsData.IncrementTotalMoney(iCurrentMoney + iLevelMoneyWon[iCurrentLevel]);

        txtLevelMoney.text = (iCurrentMoney + iLevelMoneyWon[iCurrentLevel]).ToString();

        txtTotalMoney.text = 
            txtTotalMoneyGarage.text = 
            txtCompleteMoney.text = 
            playerPrefsData.GetTotalMoney().ToString();

        txtLevelScore.text = iFinalScore.ToString();
        // A tie also rewrites the stored score and recomputes the total; a lower score leaves both
        // unchanged.
        if(playerPrefsData.GetLevelScore(iCurrentLevel) <= iFinalScore)
        {
            playerPrefsData.SetLevelScore(iCurrentLevel, iFinalScore);
            playerPrefsData.SetTotalScore();
        }
        txtHiScore.text = playerPrefsData.GetLevelScore(iCurrentLevel).ToString();

        txtTotalScore.text =        
        txtCompleteScore.text = playerPrefsData.GetTotalScore().ToString();

        // set player pref stars
        StarAnim.iStars = iStarCount;        
        // Stars are saved only when they beat the stored count, so replays never lower a rating.
        if (playerPrefsData.GetLevelStarCount(iCurrentLevel) < iStarCount)
        {
            playerPrefsData.SetLevelStarCount(iCurrentLevel, iStarCount);
            playerPrefsData.SetTotalStarCount();
        }

        // With 20 levels, index 19 is last and unlocks nothing; finishing level 3 while 3 levels
        // are unlocked raises the count to 4.
        if (iCurrentLevel < 19 && iCurrentLevel >= playerPrefsData.GetUnlockedLevelCount())
            playerPrefsData.SetUnlockedLevelCount(iCurrentLevel + 1);

        // reset level
		bFinish = false;
        
        playerPrefsData.Save();
        TouchZone.bBreakCoroutine = true;
	}  

    /// <summary>
    /// The index must fall within the popups array.
    /// </summary>
    public void ActivatePopup(int popup)
    { popups[popup].SetActive(true);}

    public void InstantiateStarBlast(Vector3 starPos)
    {
        // Each collected star calls this once, and the count feeds the star rating at level end.
        iStarCount++;
		Instantiate(StarParticle, starPos, Quaternion.identity);
    }

    #region Getter/Setter
    public int GetCurrentScore()
    { return iCurrentScore; }

    public void IncrementCurrentScore(int value)
    {
        iCurrentScore += value;
        currentScoreDisplay.text = iCurrentScore.ToString();
    }
    public void IncrementStuntCount() 
    {
        iStuntCount++;
    }

    public int GetCurrentMoney() 
    { return iCurrentMoney; }
    public void IncrementCurrentMoney(int value) 
    {
        iCurrentMoney += value;
        currentMoneyDisplay.text = iCurrentMoney.ToString();
    }

    public int GetStarCount() 
    { return iStarCount; }

    public bool GetFinishStatus() 
    { return bFinish; }
    public void SetFinishStatus(bool value) 
    { bFinish = value; }

    public bool GetPerfectLandStatus() 
    { return bPerfectLand; }
    public void SetPerfectLandStatus(bool value) 
    { bPerfectLand = value; }

    #endregion
}
