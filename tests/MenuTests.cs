/*
 * Checks the main menu, its sub-menus and the pause screen by issuing click, hold, slide and wait
 * commands through Game.Do. Results are read from the screen text, Time.timeScale and the sound
 * sources. Several tests call Game.Restart to confirm that settings outlive a restart. CountActive
 * is shared with LevelTests for counting pooled obstacles.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitlePlaysAndThenSlowsDown()
	{
		Game.New();
		Game.Do("click GameController StartMenuAnimation");
		Assert.True(Game.Get<Animation>("UI/MainMenu/TitleBreak").isPlaying);
		Assert.Equal(1.05f, Game.Get<Animator>("UI/MainMenu/Title").speed);
		Assert.False(GameObject.Find("UI/Preloader"));
		Game.Do("wait 0.7");
		Assert.Equal(0.1f, Game.Get<Animator>("UI/MainMenu/Title").speed);
	}

	/// <summary>
	/// Each row opens one screen from the main menu and expects Escape to show the screen whose
	/// text starts with the given heading. The last row opens the level select and expects Escape
	/// to return to the garage.
	/// </summary>
	[Theory]
	[InlineData("ClickInstructions", "[MainMenu]")]
	[InlineData("ClickPlayFromMenu", "[MainMenu]")]
	[InlineData("ClickSettings", "[MainMenu]")]
	[InlineData("ClickPlayFromPlayerSelection", "[Garage]")]
	public void EscapeGoesBackFromEachMenu(string open, string back)
	{
		Game.New();
		Game.Do("click GameController StartMenuAnimation", "click GameController " + open);
		Assert.StartsWith(back, Game.Do("hold Escape 0.02"));
	}

	[Fact]
	public void EscapePausesTheRideAndResumesIt()
	{
		Game.New();
		Game.IntoLevel(0);
		// Escape before riding has started leaves the in-game screen up and time running. After
		// Game.Riding the same key toggles pause on and off.
		Assert.StartsWith("[InGame]", Game.Do("hold Escape 0.02"));
		Assert.Equal(1f, Time.timeScale);
		Game.New();
		Game.Riding();
		Assert.StartsWith("[Pause]", Game.Do("hold Escape 0.02"));
		Assert.StartsWith("[InGame]", Game.Do("hold Escape 0.02"));
	}

	[Fact]
	public void QuitAndWebsiteButtons()
	{
		Game.New();
		StringWriter output = new StringWriter();
		// Console output is captured to count the two link openings. It is restored before the
		// asserts, so a failing assert cannot leave it redirected.
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Game.Do("click GameController VisitWebsite", "click GameController ClickMoreGames");
		Console.SetOut(console);
		// Splitting on the link gives one more piece than the number of occurrences, hence the
		// minus one.
		Assert.Equal(2, output.ToString().Split("OpenURL http://www.gamesportal.example/gaming.php").Length - 1);
		Assert.Equal("quit", Game.Do("click GameController QuitGame"));
	}

	[Fact]
	public void InstructionPagesAndClose()
	{
		Game.New();
		Game.Do("click GameController StartMenuAnimation", "click GameController ClickInstructions");
		Assert.Contains("Page2=", Game.Do("click UI/Instructions Right"));
		Assert.Contains("Page1=", Game.Do("click UI/Instructions Left"));
		Assert.StartsWith("[MainMenu]", Game.Do("click GameController CloseInstructions"));
	}

	[Fact]
	public void LevelOneShowsInstructionsOnceWithTimeStopped()
	{
		Game.New();
		Assert.StartsWith("[Instructions]", Game.IntoLevel(0));
		Assert.Equal(0f, Time.timeScale);
		Assert.StartsWith("[InGame]", Game.Do("click GameController PlayInstructions"));
		Assert.Equal(1f, Time.timeScale);
		// Returning to level one through the menu is expected to skip the instructions and go
		// straight to the in-game screen.
		Game.Do("click GameController ClickHome", "click GameController ClickPlayFromMenu", "click GameController ClickPlayFromPlayerSelection");
		Assert.StartsWith("[InGame]", Game.Do("wait 0.1", "click UI/LevelSelect/Set1/Level1 LoadLevel"));
	}

	[Fact]
	public void SoundSlidersSetTheVolumesAndAreSaved()
	{
		Game.New();
		// Sound sets the bike sound volume and Music sets the menu music volume; both are expected
		// back after Restart.
		Game.Do("click GameController StartMenuAnimation", "click GameController ClickSettings", "slide UI/Settings/Sound 0.5", "slide UI/Settings/Music 0.25");
		Assert.Equal(0.5f, Game.Sound.bikeSounds[2].volume);
		Assert.Equal(0.25f, Game.Sound.menuBGM.volume);
		Assert.True(Game.Sound.menuSounds[1].isPlaying);
		Assert.StartsWith("[MainMenu]", Game.Do("click GameController ExitSettings"));
		Game.Restart();
		Assert.Equal(0.5f, SoundControl.fSoundLevel);
		Assert.Equal(0.25f, Game.Sound.musicSlider.value);
	}

	[Fact]
	public void PauseStopsTimeAndMusicAndSettingsReturnToIt()
	{
		Game.New();
		Game.Riding();
		Assert.True(Game.Sound.gameBGM.isPlaying);
		Assert.StartsWith("[Pause]", Game.Do("click GameController Pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Game.Sound.gameBGM.isPlaying);
		Assert.StartsWith("[Settings]", Game.Do("click GameController ClickSettingsFromPause"));
		Assert.StartsWith("[Pause]", Game.Do("click GameController ExitSettings"));
		Assert.StartsWith("[Pause]", Game.Do("click GameController ClickSettingsFromPause", "slide UI/Settings/Sound 0.5", "hold Escape 0.02"));
		Assert.StartsWith("[InGame]", Game.Do("click GameController Resume"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Game.Sound.gameBGM.isPlaying);
		Game.Restart();
		Assert.Equal(0.5f, SoundControl.fSoundLevel);
	}

	[Fact]
	public void RestartRebuildsTheLevel()
	{
		Game.New();
		Game.Riding();
		// Touching Obstacle10 is expected to score 300. After Reset, the score returns to 0, the
		// bonus to 1000, and three copies of that obstacle are active again.
		Game.Do("hold UpArrow 1", "touch ObstacleHolder/Obstacle10(Clone)");
		Assert.Contains("Score=300", Program.Screens());
		string screen = Game.Do("click GameController Pause", "click GameController Reset");
		Assert.Contains("Score=0", screen);
		Assert.Contains("Bonus=1000", screen);
		Assert.False(Motorcycle_Controller.isControllable);
		Assert.Equal(3, CountActive("Obstacle10(Clone)"));
	}

	/// <summary>
	/// Counts direct children of ObstacleHolder that have exactly this name and are active
	/// themselves. Inactive pooled copies and deeper descendants are skipped.
	/// </summary>
	internal static int CountActive(string name)
	{
		Transform holder = GameObject.Find("ObstacleHolder").transform;
		int count = 0;
		for (int i = 0; i < holder.childCount; i++)
			if (holder.GetChild(i).name == name && holder.GetChild(i).gameObject.activeSelf) count++;
		return count;
	}
}
