/*
 * Runs the game's menus and on-screen controls from one component. UI callbacks set public bool
 * input flags, or switch which menu root objects are active while recording the current MenuState.
 * Update reads that state to map the Escape key to the matching back action. Menu changes also set
 * Time.timeScale, SoundControl statics and volumes, and trigger LevelData level reloads. The
 * static bBreakCoroutine links the navigation methods to the MenuSwitchWait coroutine: setting it
 * cancels a pending switch to the fail or complete menu, and the coroutine clears it when it stops
 * early.
 */
using UnityEngine;
using System.Collections;
using System;

public class TouchZone : MonoBehaviour
{
    //Access player prefs
    PlayerPrefsData playerPrefsData;
    /// <summary>
    /// Found by tag in Start and used by nearly every menu method, so Start must run before any of
    /// them.
    /// </summary>
    SoundControl soundControl;

    /// <summary>
    /// Press and Release pairs hold a flag only while the control is down; the stunt, pause and
    /// reset flags are cleared only by ResetAll.
    /// </summary>
    public bool bFlipBack;
    public bool bFlipFront;
    public bool bAccelerate;
    public bool bBrake;
    public bool bStunt1;
    public bool bStunt2;
    public bool bStunt3;
    public bool bPause;
    public bool bReset;

    /// <summary>
    /// Update reads this to choose what Escape does, so the methods that swap the visible screen
    /// also set it.
    /// </summary>
    MenuState menuState;

    #region Menu Transform References
    public Transform inGame;
    public Transform mainMenu;
    public Transform playerSelectionMenu;
    public Transform levelSelectMenu;
    public Transform instructionsMenu;
    public Transform pauseMenu;
    public Transform levelFailMenu;
    public Transform levelCompleteMenu;
    public Transform gameCompleteMenu;
    public Transform settingsMenu;
    #endregion

    #region Menu Animation
    public GameObject preMenuCollider;
    public GameObject[] menuObjectsAnim;
    public GameObject[] menuObjectsTween;
    public Vector3[] menuPositions;
    #endregion

    #region "Settings" Key
    /// <summary>
    /// ClickSettings sets this to true and ClickSettingsFromPause to false; ExitSettings reads it
    /// to return either home or to the pause menu.
    /// </summary>
    bool bSettingsHome; //If false, come from "Pause" instead
    #endregion

    #region "Instructions" Key
    public GameObject instructionsHome; //Contain both top-level menu and garage reference
    public GameObject instructionsPlay; //Contain both PLAY button and level instruction references
    /// <summary>
    /// Static, so it is shared by all instances; once LevelInstructions sets it, level instructions
    /// are not shown again, and ClickLevel reads it when deciding whether to play the bike start
    /// sound.
    /// </summary>
    public static bool bInstructionsDisplayed;
    #endregion

    #region Site Lock and Pirate Detect Keys
    bool isPirated;
    string[] validHosts = new string[1] {"www.gamesportal.example"};
    public GameObject siteLock;
    #endregion

    #region Level Specific Keys
    /// <summary>
    /// MenuSwitchWait deactivates each of these once the fail or complete menu appears.
    /// </summary>
    public GameObject[] stunts; //Level 10-12
    #endregion

    public GameObject preloader;

    void Start()
    {
        // While this is true, StartMenuAnimation shows siteLock instead of the menu.
        isPirated = false;
        //Start with the pre-menu
        menuState = MenuState.PreMenu;

        //DEFAULT SETTINGS
        menuState = MenuState.PreMenu;

        // These lookups fail with an exception if no object has the tag or the object lacks the
        // component.
        playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
        soundControl = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();
        // Holds the first intro Animator still until MenuAnim gives it a speed.
        menuObjectsAnim[0].GetComponent<Animator>().speed = 0;

        // Stores each tween's current local position as its end point and then hides the object,
        // so that StartMenuAnimation and MenuAnim can later replay the tween into place. Delays
        // step by 0.12 s per index, but the last item reuses the delay of the one before it: with
        // four items the delays are 0, 0.12, 0.24 and 0.24.
        for (int a = 0; a < menuObjectsTween.Length; a++)
        {
            menuObjectsTween[a].GetComponent<TweenPosition>().to = menuObjectsTween[a].transform.localPosition;
            menuObjectsTween[a].GetComponent<TweenPosition>().duration = 0.2f;
            if (a < menuObjectsTween.Length - 1)
            {
                menuObjectsTween[a].GetComponent<TweenPosition>().delay = 0.12f * a;
            }
            else
            {
                menuObjectsTween[a].GetComponent<TweenPosition>().delay = 0.12f * (a - 1);
            }
            menuObjectsTween[a].SetActive(false);
        }
    }

    void Update()
    {
        //Key pressed
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Each state maps to the method that a back button on that screen would call.
            switch (menuState)
            {
                case MenuState.PreMenu:
                    //Don't do anything, Unity handles this
                    break;
                case MenuState.MainMenu:
                    //Don't do anything, Unity handles this
                    break;
                case MenuState.Instructions:
                    // Whether the play panel is showing decides between starting the level and
                    // going back to the main menu.
                    if (instructionsPlay.activeSelf)
                    {
                        PlayInstructions();
                    }
                    else
                    {
                        CloseInstructions();
                    }
                    break;
                case MenuState.PlayerSelection:
                    ClickHome();
                    break;
                case MenuState.LevelSelection:
                    // ClickPlayFromMenu reopens player selection, which is one step back from
                    // level selection.
                    ClickPlayFromMenu();
                    break;
                case MenuState.InGame:
                    Pause();
                    break;
                case MenuState.LevelFail:
                    ClickHome();
                    break;
                case MenuState.LevelComplete:
                    ClickHome();
                    break;
                case MenuState.GameComplete:
                    ClickHome();
                    break;
                case MenuState.Pause:
                    Resume();
                    break;
                case MenuState.Settings:
                    ExitSettings();
                    break;
            }
        }
    }
    /// <summary>
    /// Hides all ten menu roots and stops sounds, so the caller can then enable exactly one screen;
    /// the caller must also set Time.timeScale and menuState.
    /// </summary>
    void DisableAllMenu()
    {
        soundControl.StopAllSounds();
        inGame.gameObject.SetActive(false);
        playerSelectionMenu.gameObject.SetActive(false);
        levelSelectMenu.gameObject.SetActive(false);
        instructionsMenu.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(false);
        levelFailMenu.gameObject.SetActive(false);
        levelCompleteMenu.gameObject.SetActive(false);
        gameCompleteMenu.gameObject.SetActive(false);
        mainMenu.gameObject.SetActive(false);
        settingsMenu.gameObject.SetActive(false);
        soundControl.Stop_BikeSounds(2);
        soundControl.Stop_BikeSounds(4);
        soundControl.Stop_BikeSounds(1);
        soundControl.Stop_OtherSounds(1);
        soundControl.Stop_OtherSounds(2);
    }

    /// <summary>
    /// Clears all input flags, including the ones no callback here clears, and unpauses
    /// SoundControl.
    /// </summary>
    public void ResetAll()
    {
        bFlipBack = bFlipFront = bAccelerate = bBrake = bStunt1 = bStunt2 = bStunt3 = false;
        bPause = bReset = false;
        SoundControl.bPaused = false;
    }

    public void PressAccelerate()
    {
        bAccelerate = true;
    }

    public void ReleaseAccelerate()
    {
        bAccelerate = false;
    }

    public void PressBrake()
    {
        bBrake = true;
    }

    public void ReleaseBrake()
    {
        bBrake = false;
    }

    public void PressFlipBack()
    {
        bFlipBack = true;
    }

    public void ReleaseFlipBack()
    {
        bFlipBack = false;
    }

    public void PressFlipFront()
    {
        bFlipFront = true;
    }

    public void ReleaseFlipFront()
    {
        bFlipFront = false;
    }

    public void ClickStunt1()
    {
        // Stunt taps are ignored while Motorcycle_Controller.isControllable is false; once set, a
        // stunt flag stays set until ResetAll.
        if (Motorcycle_Controller.isControllable)
        {
            bStunt1 = true;
        }
    }

    public void ClickStunt2()
    {
        if (Motorcycle_Controller.isControllable)
        {
            bStunt2 = true;
        }
    }

    public void ClickStunt3()
    {
        if (Motorcycle_Controller.isControllable)
        {
            bStunt3 = true;
        }
    }

    /// <summary>
    /// Rewinds the intro: each tween is reset and hidden, the Animator is stopped, and the three
    /// legacy clips are set back to time 0 before MenuAnim plays them. When isPirated is true it
    /// only shows siteLock and leaves menuState unchanged.
    /// </summary>
    public void StartMenuAnimation()
    {
        if (!isPirated)
        {
            for (int a = 0; a < menuObjectsTween.Length; a++)
            {
                menuObjectsTween[a].GetComponent<TweenPosition>().ResetToBeginning();
                menuObjectsTween[a].SetActive(false);
            }
            preMenuCollider.SetActive(false);
            menuObjectsAnim[0].GetComponent<Animator>().speed = 0;
            menuObjectsAnim[1].animation["IntroBikeS1"].time = 0;
            menuObjectsAnim[2].animation["IntroBikeS2"].time = 0;
            menuObjectsAnim[3].animation["TitleBreak"].time = 0;
            StartCoroutine(MenuAnim());

            menuState = MenuState.MainMenu;
            preloader.SetActive(false);
        }
        else
        {
            siteLock.SetActive(true);
        }
    }

    public void ClickHome()
    {
        SoundControl.bSettingsMenu = false;
        SoundControl.bPaused = true;
        Time.timeScale = 1.0f;

        // The level is reloaded through LevelData only when CakeFactory.iCurrentLevel is zero or
        // above; a negative index skips the reload.
        if (CakeFactory.iCurrentLevel >= 0)
        {
            GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
        }

        DisableAllMenu();
        mainMenu.gameObject.SetActive(true);
        // Also resets the shared default time scale, which Resume restores later.
        Time.timeScale = CakeFactory.fDefaultTimeScale = 1.0f;
        menuState = MenuState.MainMenu;
        StartMenuAnimation();
        // Cancels any pending MenuSwitchWait, so it cannot switch to the fail or complete menu
        // after the player has left.
        bBreakCoroutine = true;
        soundControl.Play_Music_Menu();
        soundControl.Stop_BikeSounds(2);
        soundControl.Stop_BikeSounds(0);
        soundControl.Stop_BikeSounds(4);
        soundControl.Stop_BikeSounds(1);
        // Mutes bike sources 0 and 1; ClickPlayFromMenu raises them back to
        // SoundControl.fSoundLevel.
        soundControl.bikeSounds[0].volume = 0.0f;
        soundControl.bikeSounds[1].volume = 0.0f;
    }

    public void Pause()
    {
        // A time scale of 0 freezes gameplay; Resume restores CakeFactory.fDefaultTimeScale, not a
        // fixed 1.
        Time.timeScale = 0.0f;
        inGame.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(true);
        menuState = MenuState.Pause;
        SoundControl.bPaused = true;
        //Stop sounds
        soundControl.StopAllMusic();
        soundControl.StopAllSounds();
        CollisionSound.bPlaySound = false;
    }

    public void Resume()
    {
        Time.timeScale = CakeFactory.fDefaultTimeScale;
        SoundControl.bPaused = false;
        DisableAllMenu();
        inGame.gameObject.SetActive(true);
        menuState = MenuState.InGame;
        // Plays the start sound when bBreakCoroutine is set and resumes bike sound 1 otherwise;
        // Reset sets the flag only after calling Resume, so here it still holds its earlier value.
        if (bBreakCoroutine)
        {
            soundControl.Play_BikeStart();
        }
        else
        {
            soundControl.Play_BikeSounds(1);
        }
        // Game music plays at a fifth of the stored music level: a level of 1 gives a volume of
        // 0.2.
        soundControl.gameBGM.volume = SoundControl.fMusicLevel / 5f;

        // Game music restarts only when CameraTarget.bDisableGameBGM is false.
        if(!CameraTarget.bDisableGameBGM)
        {
            soundControl.Play_Music_Game();
        }

        CollisionSound.bPlaySound = false;
    }
    public void Reset()
    {
        // Resume restores time, menus and sound before the level reloads; setting bBreakCoroutine
        // afterwards cancels any pending fail or complete switch.
        Resume();
        GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().LoadLevel();
        bBreakCoroutine = true;
    }

    public void ClickPlayFromMenu()
    {
        DisableAllMenu();
        SoundControl.bPaused = false;
        bBreakCoroutine = true;
        mainMenu.gameObject.SetActive(false);
        playerSelectionMenu.gameObject.SetActive(true);
        levelSelectMenu.gameObject.SetActive(false);
        menuState = MenuState.PlayerSelection;
        // Undoes the muting of these two sources done by ClickHome.
        soundControl.bikeSounds[0].volume = SoundControl.fSoundLevel;
        soundControl.bikeSounds[1].volume = SoundControl.fSoundLevel;
    }

    public void ClickInstructions()
    {
        instructionsMenu.gameObject.SetActive(true);
        mainMenu.gameObject.SetActive(false);
        menuState = MenuState.Instructions;
        // Hiding the play panel and showing the home panel makes Update route Escape to
        // CloseInstructions.
        instructionsPlay.SetActive(false);
        instructionsHome.SetActive(true);
    }

    public void LevelInstructions()
    {
        //Level instructions only come up once per session
        if (!bInstructionsDisplayed)
        {
            inGame.gameObject.SetActive(false);
            instructionsMenu.gameObject.SetActive(true);
            menuState = MenuState.Instructions;
            instructionsPlay.SetActive(true);
            instructionsHome.SetActive(false);
            // Time stops only at the end of this frame, through TimeScaleZero; PlayInstructions
            // later sets it back to 1.
            StartCoroutine(TimeScaleZero());
            bInstructionsDisplayed = true;
            soundControl.Stop_BikeSounds(0);
            soundControl.Stop_BikeSounds(1);
        }
    }
    private IEnumerator TimeScaleZero()
    {
	    yield return new WaitForEndOfFrame();
        Time.timeScale = 0.0f;
    }
    public void CloseInstructions()
    {
        mainMenu.gameObject.SetActive(true);
        instructionsMenu.gameObject.SetActive(false);
        menuState = MenuState.MainMenu;
    }

    public void PlayInstructions()
    {
        // Undoes the zero time scale set by TimeScaleZero when the level instructions opened.
        Time.timeScale = 1.0f;
        instructionsMenu.gameObject.SetActive(false);
        inGame.gameObject.SetActive(true);
        menuState = MenuState.InGame;
        soundControl.Play_BikeStart();
    }

    public void ClickSettings()
    {
        mainMenu.gameObject.SetActive(false);
        settingsMenu.gameObject.SetActive(true);
        menuState = MenuState.Settings;
        bSettingsHome = true;
        // ExitSettings and ClickHome lower this flag again.
        SoundControl.bSettingsMenu = true;
    }

    public void ClickSettingsFromPause()
    {
        // Time stays frozen while settings are open from pause; the menu music started here is
        // stopped by ExitSettings on the way back to pause.
        Time.timeScale = 0.0f;
        pauseMenu.gameObject.SetActive(false);
        settingsMenu.gameObject.SetActive(true);
        menuState = MenuState.Settings;
        bSettingsHome = false;
        soundControl.Play_Music_Menu();
        SoundControl.bSettingsMenu = true;
    }

    public void ExitSettings()
    {
        // Preferences are saved before either exit path runs.
        playerPrefsData.Save();//Save settings to disk
        if (bSettingsHome)
        {
            ClickHome();
        }
        else
        {
            settingsMenu.gameObject.SetActive(false);
            pauseMenu.gameObject.SetActive(true);
            menuState = MenuState.Pause;
            soundControl.StopAllMusic();
        }
        // Cleared after the branch, so it ends up false on both paths.
        SoundControl.bSettingsMenu = false;
    }

    public void ClickPlayFromPlayerSelection()
    {
        DisableAllMenu();
        playerSelectionMenu.gameObject.SetActive(false);
        levelSelectMenu.gameObject.SetActive(true);
        menuState = MenuState.LevelSelection;//For next page after level
        // The page check waits one frame in LevelMenuSwitch, after the level menu has become
        // active.
        StartCoroutine(LevelMenuSwitch());
    }

    private IEnumerator LevelMenuSwitch()
    {
        yield return new WaitForEndOfFrame();
        // Turns the level menu one page right only when more than nine levels are unlocked: 10
        // unlocked moves to the next page, 9 does not.
        if (playerPrefsData.GetUnlockedLevelCount() > 9)
        {
            gameObject.GetComponent<LevelLoader>().RightPressed();
        }
    }

    public void ClickLevel()
    {
        DisableAllMenu();
        Time.timeScale = 1.0f;
        inGame.gameObject.SetActive(true);
        menuState = MenuState.InGame;
        // The bike start sound is skipped only when the current level is 0 and
        // bInstructionsDisplayed is still false; in that case PlayInstructions plays it when the
        // instructions close.
        if (CakeFactory.iCurrentLevel != 0 || bInstructionsDisplayed)
        {
            soundControl.Play_BikeStart();
        }
        soundControl.gameBGM.volume = SoundControl.fMusicLevel / 5f;
        soundControl.Play_Music_Game();
    }

    public void DisplayGameComplete()
    {
        DisableAllMenu();
        Time.timeScale = 1.0f;
        gameCompleteMenu.gameObject.SetActive(true);
        menuState = MenuState.GameComplete;
    }

    public void DisplayLevelFailed()
    {
        // The fail menu appears after a 3 s wait with a time-scale change. menuState changes at
        // once, so Escape during the wait already calls ClickHome. Clearing bBreakCoroutine keeps
        // an old true value from cancelling this switch.
        StartCoroutine(MenuSwitchWait(inGame.gameObject, levelFailMenu.gameObject, 3.0f, true));
        menuState = MenuState.LevelFail;
        CakeFactory.bLevelFail = true;
        bBreakCoroutine = false;
        soundControl.Stop_BikeSounds(2);
        soundControl.Stop_BikeSounds(4);
        soundControl.Stop_BikeSounds(1);
    }

    public void DisplayLevelComplete()
    {
        // Same as the failed case, but with a 2 s wait and no time-scale change.
        StartCoroutine(MenuSwitchWait(inGame.gameObject, levelCompleteMenu.gameObject, 2.0f, false));
        menuState = MenuState.LevelComplete;
        CakeFactory.bLevelComplete = true;
        bBreakCoroutine = false;
        //Stop sounds
        soundControl.Stop_BikeSounds(2);
        soundControl.Stop_BikeSounds(4);
        soundControl.Stop_BikeSounds(1);
    }

    /// <summary>
    /// Cancel flag for MenuSwitchWait. The coroutine checks it after each wait and before
    /// switching, and clears it when it stops, so one cancel is used up by one stop.
    /// </summary>
    public static bool bBreakCoroutine = false;

    private IEnumerator MenuSwitchWait(GameObject current, GameObject next, float time, bool bTimeScale)
    {
        if (bTimeScale)
        {
            while (Time.timeScale > 0.6f)
            {
                Time.timeScale -= Time.deltaTime;
            }

            // WaitForSeconds counts scaled time. For the 3 s fail case this wait is 1 s and the
            // later one is 1.5 s.
            yield return new WaitForSeconds(time / 3);
            if (bBreakCoroutine)
            {
                bBreakCoroutine = false;
                yield break;
            }

            while (Time.timeScale < 1.0f)
            {
                Time.timeScale += Time.deltaTime;
            }

            yield return new WaitForSeconds(time / 2);
            if (bBreakCoroutine)
            {
                bBreakCoroutine = false;
                yield break;
            }
        }
        else
        {
            // Without bTimeScale the whole delay is one wait: 2 s for the complete case.
            yield return new WaitForSeconds(time);
        }

        if (bBreakCoroutine)
        {
            bBreakCoroutine = false;
            yield break;
        }
        // Normal speed is restored before the next menu appears.
        Time.timeScale = 1.0f;

        if (bBreakCoroutine)
        {
            bBreakCoroutine = false;
            yield break;
        }

        // Swaps the in-game root for the result menu, starts menu music and sets two other sound
        // sources to a seventh of the sound level.
        current.SetActive(false);
        next.SetActive(true);
        soundControl.Play_Music_Menu();
        soundControl.otherSounds[1].volume = SoundControl.fSoundLevel / 7f;
        soundControl.otherSounds[2].volume = SoundControl.fSoundLevel / 7f;
        CollisionSound.bPlaySound = false;
        soundControl.StopAllSounds();

        //Stop stunt machine sounds - Level 10-12 have more than one.
        for (int i = 0; i < stunts.Length; i++)
        {
            stunts[i].SetActive(false);
        }
    }

    private IEnumerator MenuAnim()
    {
        // All four intro animations start at 1.05 speed, and the tweened buttons appear after 0.6
        // s of scaled time.
        menuObjectsAnim[0].GetComponent<Animator>().speed = 1.05f;
        menuObjectsAnim[1].animation["IntroBikeS1"].speed = 1.05f;
        menuObjectsAnim[2].animation["IntroBikeS2"].speed = 1.05f;
        menuObjectsAnim[3].animation["TitleBreak"].speed = 1.05f;
        menuObjectsAnim[1].animation.Play();
        menuObjectsAnim[2].animation.Play();
        menuObjectsAnim[3].animation.Play();
        soundControl.Play_MenuSound(0);
        yield return new WaitForSeconds(.6f);

        for (int a = 0; a < menuObjectsTween.Length; a++)
        {
            menuObjectsTween[a].GetComponent<TweenPosition>().enabled = true;
            menuObjectsTween[a].SetActive(true);
        }

        // Lowers every speed by 0.05 per pass until the Animator's is at most 0.1; the lines after
        // it then set all four speeds to exactly 0.1, so the intro keeps moving slowly.
        while (menuObjectsAnim[0].GetComponent<Animator>().speed > 0.1f)
        {
            menuObjectsAnim[0].GetComponent<Animator>().speed -= 0.05f;
            menuObjectsAnim[1].animation["IntroBikeS1"].speed -= 0.05f;
            menuObjectsAnim[2].animation["IntroBikeS2"].speed -= 0.05f;
            menuObjectsAnim[3].animation["TitleBreak"].speed -= 0.05f;
        }

        //Reset volume
        soundControl.ResetMenuMusicVolume();
        menuObjectsAnim[0].GetComponent<Animator>().speed = 0.1f;
        menuObjectsAnim[1].animation["IntroBikeS1"].speed = 0.1f;
        menuObjectsAnim[2].animation["IntroBikeS2"].speed = 0.1f;
        menuObjectsAnim[3].animation["TitleBreak"].speed = 0.1f;
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void ResetRider()
    {
        // A value of -1 marks that no rider is selected, and both GarageBlink flags are cleared.
        CakeFactory.iSelectedRider = -1;
        GarageBlink.bGarage1 = GarageBlink.bGarage2 = false;
    }

    public void VisitWebsite()
    {
        Application.OpenURL("http://www.gamesportal.example/gaming.php");
    }

    /// <summary>
    /// Returns true only in the web player when the page URL contains none of validHosts; on other
    /// platforms it returns false.
    /// </summary>
    bool CheckForPirate()
    {
        if (Application.isWebPlayer)
        {
            for (int i = 0; i < validHosts.Length; i++)
            {
                if (Application.absoluteURL.Contains(validHosts[i]))
                {
                    return false;
                }
            }
            return true;

        }
        return false;
    }

    public void ClickMoreGames()
    {
        Application.OpenURL("http://www.gamesportal.example/gaming.php");
    }
}
