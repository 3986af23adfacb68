/*
 * Checks that the level select opens on the page holding the highest unlocked level and shows the
 * saved locks and stars there. Progress is written to the Cake component after the garage opens
 * and before the level select is entered.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	[Fact]
	public void OpensOnThePageOfTheUnlockedLevelsWithSavedLocksAndStars()
	{
		Game.New();
		PlayerPrefsData data = Game.Get<PlayerPrefsData>("Cake");
		Game.Do("click GameController StartMenuAnimation", "click GameController ClickPlayFromMenu");
		// Index 10 shows up as Level11 on Set2, so indices are zero-based against the displayed
		// names, and the stars set for index 10 appear on Level11.
		data.SetUnlockedLevelCount(10);
		data.SetLevelStarCount(10, 2);
		Game.Do("click UI/Garage/Bike SelectRider", "click GameController ClickPlayFromPlayerSelection");
		Assert.True(GameObject.Find("UI/LevelSelect/Set2"));
		Assert.False(GameObject.Find("UI/LevelSelect/Set1"));
		Assert.True(GameObject.Find("UI/LevelSelect/Set2/Level11/Number"));
		Assert.False(GameObject.Find("UI/LevelSelect/Set2/Level11/Lock"));
		Assert.True(GameObject.Find("UI/LevelSelect/Set2/Level12/Lock"));
		Assert.True(Game.Get<UITexture>("UI/LevelSelect/Set2/Level11/Star2").enabled);
		Assert.False(GameObject.Find("UI/LevelSelect/Set2/Level11/GreyStar2"));
		Assert.True(GameObject.Find("UI/LevelSelect/Set2/Level11/GreyStar3"));
		Assert.Contains("Number=1", Game.Do("wait 0.1", "click GameController LeftPressed"));
		Assert.True(GameObject.Find("UI/LevelSelect/Set1"));
	}

	[Fact]
	public void NinePagesStayOnTheFirstPage()
	{
		Game.New();
		Game.Do("click GameController StartMenuAnimation", "click GameController ClickPlayFromMenu");
		Game.Get<PlayerPrefsData>("Cake").SetUnlockedLevelCount(9);
		Game.Do("click UI/Garage/Bike SelectRider", "click GameController ClickPlayFromPlayerSelection");
		// Index 9 is Level10, the last level on Set1, so no page turn happens.
		Assert.True(GameObject.Find("UI/LevelSelect/Set1/Level10/Number"));
	}
}
