/*
 * Plays level 2 through stars, the bonus zone, the finish and the finish barrel, and checks score,
 * money, stars, unlocks and what is saved; Restart keeps the save folder, so saved values are read
 * as a new start sees them.
 */
using UnityEngine;
using Xunit;

public class FinishTests
{
	static PlayerPrefsData Prefs { get { return Game.Get<PlayerPrefsData>("Cake"); } }

	[Fact]
	public void StarPaysShowsItsBlastAndCounts()
	{
		Game.New();
		Game.Riding();
		string screen = Game.Do("touch ObstacleHolder/Obstacle10(Clone)");
		Assert.Contains("Score=300", screen);
		Assert.Equal(2, MenuTests.CountActive("Obstacle10(Clone)"));
		Assert.True(GameObject.Find("StarParticle(Clone)"));
		Assert.Equal(1, Game.Get<CakeFactory>("Cake").GetStarCount());
	}

	[Fact]
	public void StoppingInTheBonusZonePaysTheBonus()
	{
		Game.New();
		Game.Riding();
		string screen = Game.Do("touch FinishPoint/Bonus", "touch FinishPoint/Finish");
		Assert.Contains("Popup6=BONUS +1000", screen);
		Assert.Equal(1000, Game.Get<CakeFactory>("Cake").GetCurrentScore());
		// The 150 is the LevelMoney of a plain finish seen in
		// FinishCelebratesRewardsUnlocksSavesAndGoesOn, so the 200 comes with stopping in the
		// bonus zone.
		Assert.Equal(200 + 150, Prefs.GetTotalMoney());
	}

	[Fact]
	public void LeavingTheBonusZoneLosesTheBonus()
	{
		Game.New();
		Game.Riding();
		Game.Do("touch FinishPoint/Bonus", "leave FinishPoint/Bonus", "touch FinishPoint/Finish");
		Assert.Equal(0, Game.Get<CakeFactory>("Cake").GetCurrentScore());
	}

	[Fact]
	public void FinishCelebratesRewardsUnlocksSavesAndGoesOn()
	{
		Game.New();
		Game.Riding();
		// The same star is touched twice and the saved star count is 2, so the score is 2 times
		// 300 for the stars plus the bonus shown on the display.
		Game.Do("touch ObstacleHolder/Obstacle10(Clone)", "touch ObstacleHolder/Obstacle10(Clone)", "touch FinishPoint/Finish");
		Assert.True(GameObject.Find("FinishPoint/FireworksParent/Firework0"));
		Assert.Equal("Dance1", ControlTests.PlayingClip());
		string screen = Game.Do("wait 2.1");
		int bonus = int.Parse(Game.Get<CakeFactory>("Cake").bonusDisplay.text);
		Assert.Contains("Score=" + (600 + bonus), screen);
		Assert.Contains("LevelMoney=150", screen);
		// Star indices start at 0, so two stars show Star0 and Star1 but not Star2.
		Assert.True(GameObject.Find("UI/LevelComplete/Stars/Star1"));
		Assert.False(GameObject.Find("UI/LevelComplete/Stars/Star2"));
		Assert.False(Game.Get<AudioSource>("UI/LevelComplete/Stars/Star0").isPlaying);
		// Star0's sound starts only after 0.3 s more, not at the screen change.
		Game.Do("wait 0.3");
		Assert.True(Game.Get<AudioSource>("UI/LevelComplete/Stars/Star0").isPlaying);
		Game.Restart();
		Assert.Equal(2, Prefs.GetUnlockedLevelCount());
		Assert.Equal(600 + bonus, Prefs.GetLevelScore(1));
		Assert.Equal(2, Prefs.GetLevelStarCount(1));
		Assert.Equal(150, Prefs.GetTotalMoney());
	}

	[Fact]
	public void AWorseRunKeepsTheHighScoreAndStars()
	{
		Game.New();
		Game.Riding();
		Game.Do("touch ObstacleHolder/Obstacle10(Clone)", "touch FinishPoint/Finish", "wait 2.1");
		int best = Prefs.GetLevelScore(1);
		// Reset replays level 2 with no star touched; the best score, one star and two unlocks
		// stay, while the second finish adds 150 more money for 300.
		Assert.Contains("Level=02", Game.Do("click GameController Reset", "click CameraLust ReadyToPlay", "hold UpArrow 1", "touch FinishPoint/Finish"));
		Assert.Equal(best, Prefs.GetLevelScore(1));
		Assert.Equal(1, Prefs.GetLevelStarCount(1));
		Assert.Equal(300, Prefs.GetTotalMoney());
		Assert.Equal(2, Prefs.GetUnlockedLevelCount());
	}

	[Fact]
	public void NextLoadsTheNextLevel()
	{
		Game.New();
		Game.Riding();
		Game.Do("touch FinishPoint/Finish", "wait 2.1");
		string screen = Game.Do("click GameController LoadLevel_Next");
		Assert.StartsWith("[InGame] Level=03", screen);
		Assert.Equal(new Vector3(-94, 7.7f, 0), GameObject.Find("Stigma(Clone)").transform.position);
	}

	[Fact]
	public void FinishBarrelExplodesAndCountsAsAFinish()
	{
		Game.New();
		Game.Riding();
		Game.Do("touch FinishPoint/FinishBarrel");
		Assert.True(Motorcycle_Controller.crashed);
		// The barrel blast is centred on the barrel and frees Barrel0; Reset makes it kinematic
		// again and puts Barrel1 back at +6 x and +2 y from FinishPoint.
		Assert.Equal(GameObject.Find("FinishPoint/FinishBarrel").transform.position, BreakBike.explosionPosition);
		Assert.False(Game.Get<Rigidbody>("FinishPoint/FinishBarrel/Barrel0").isKinematic);
		Assert.StartsWith("[LevelComplete]", Game.Do("touch FinishPoint/Finish", "wait 3.1"));
		Game.Do("click GameController Reset");
		Assert.True(Game.Get<Rigidbody>("FinishPoint/FinishBarrel/Barrel0").isKinematic);
		Assert.Equal(new Vector3(6, 2, 0) + GameObject.Find("FinishPoint").transform.position, GameObject.Find("FinishPoint/FinishBarrel/Barrel1").transform.position);
	}

	[Fact]
	public void LastLevelShowsGameCompleteOnceThenGoesHome()
	{
		Game.New();
		// Index 19 is level 20 in Set2; its first Next shows GameComplete, but after finishing it
		// again from the level select, Next goes to the main menu.
		Game.IntoLevel(19);
		Game.Do("click CameraLust ReadyToPlay", "hold UpArrow 0.02", "touch FinishPoint/Finish", "wait 2.1");
		Assert.StartsWith("[GameComplete]", Game.Do("click GameController LoadLevel_Next"));
		Game.Do("click GameController ClickHome", "click GameController ClickPlayFromMenu", "click GameController ClickPlayFromPlayerSelection", "wait 0.1",
			"click UI/LevelSelect/Set2/Level20 LoadLevel", "click CameraLust ReadyToPlay", "hold UpArrow 0.02", "touch FinishPoint/Finish", "wait 2.1");
		Assert.StartsWith("[MainMenu]", Game.Do("click GameController LoadLevel_Next"));
	}
}
