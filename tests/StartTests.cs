/*
 * Checks the first screen and its tap prompt, then the main menu items after the tap. It also
 * checks that a locked level stays on the level select while level one starts at the rider spawn.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void PreMenuClickShowsTheMainMenuItems()
	{
		Game.New();
		Assert.Contains("[PreMenuCollider] Text=TAP TO START", Program.Screens());
		string screen = Game.Do("click GameController StartMenuAnimation", "wait 1");
		Assert.Equal("[MainMenu] Play=PLAY | Instructions=INSTRUCTIONS | Settings=SETTINGS | MoreGames=MOREGAMES", screen);
	}

	[Fact]
	public void LockedLevelDoesNothingAndLevelOneStartsAtItsSpawn()
	{
		Game.New();
		Game.ToLevelSelect();
		// Level2 is locked in a new game, so the click leaves the level select showing.
		Assert.StartsWith("[LevelSelect]", Game.Do("click UI/LevelSelect/Set1/Level2 LoadLevel"));
		Game.Do("click UI/LevelSelect/Set1/Level1 LoadLevel", "click GameController PlayInstructions");
		Assert.Contains("[InGame] Level=01", Program.Screens());
		Assert.Equal(new Vector3(-94, 7.7f, 0), GameObject.Find("Stigma(Clone)").transform.position);
	}
}
