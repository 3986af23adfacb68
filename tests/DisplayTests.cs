/*
 * Checks what the player sees: popup scaling, button images, the blinking garage badge, the stunt
 * notice, camera and background following, garage fireworks, combined scenery, and progress after
 * a restart.
 */
using UnityEngine;
using Xunit;

public class DisplayTests
{
	[Fact]
	public void PopupScalesInAndHidesAfterASecond()
	{
		Game.New();
		Game.Riding();
		Game.Get<CakeFactory>("Cake").ActivatePopup(5);
		// The popup starts at zero scale, has grown past 0.4 after half a second, and is gone from
		// the screen text 1.1 s in.
		Assert.Equal(Vector3.zero, GameObject.Find("UI/InGame/Popup5").transform.localScale);
		Assert.True(Game.Sound.menuSounds[4].isPlaying);
		Game.Do("wait 0.5");
		Assert.True(GameObject.Find("UI/InGame/Popup5").transform.localScale.x > 0.4f);
		Assert.DoesNotContain("Popup5", Game.Do("wait 0.6"));
	}

	[Fact]
	public void BlinkingTextureAndButtonImages()
	{
		Game.New();
		Game.Riding();
		string screen = Game.Do("click UI/InGame/Accelerate OnDown");
		Assert.Contains("Down=GAS (PRESSED)", screen);
		Assert.DoesNotContain("Up=GAS", screen);
		// Pausing and resuming brings back the normal gas image in place of the pressed one.
		screen = Game.Do("click GameController Pause", "click GameController Resume");
		Assert.Contains("Up=GAS", screen);
		Assert.DoesNotContain("Down=GAS", screen);
		// With 8000 total money before the finish, the BikeReady badge flips its enabled state
		// across half a second.
		Game.Get<PlayerPrefsData>("Cake").SetTotalMoney(8000);
		Game.Do("touch FinishPoint/Finish", "wait 2.1");
		UITexture badge = Game.Get<UITexture>("UI/LevelComplete/Garage/BikeReady");
		bool shown = badge.enabled;
		Game.Do("wait 0.5");
		Assert.NotEqual(shown, badge.enabled);
	}

	[Fact]
	public void StuntButtonFromLevelSevenAndItsNoticeOnce()
	{
		Game.New();
		// Index 5 is level 6, which has no stunt button; Next moves to level 7, which shows it and
		// the notice. After Reset the notice is gone, yet after Restart it returns, so the
		// once-only state is not kept across a new start.
		Assert.DoesNotContain("Stunt1=", Game.IntoLevel(5));
		string screen = Game.Do("click GameController LoadLevel_Next");
		Assert.Contains("Stunt1=STUNT 1", screen);
		Assert.Contains("NewStunt=NEW STUNT!", screen);
		Assert.DoesNotContain("NewStunt=", Game.Do("click GameController Pause", "click GameController Reset"));
		Game.Restart();
		Assert.Contains("NewStunt=NEW STUNT!", Game.IntoLevel(6));
	}

	[Fact]
	public void FollowersTrackTheirTargets()
	{
		Game.New();
		Game.Riding();
		Transform camera = Camera.main.transform, target = Camera.main.GetComponent<SmoothFollow>().target;
		Game.Do("wait 0.1");
		// After 0.1 s the camera shares the target's x and sits 10 behind it in z, to 2 decimal
		// places.
		Assert.Equal(target.position.x, camera.position.x, 2);
		Assert.Equal(target.position.z - 10, camera.position.z, 2);
		Transform background = GameObject.Find("Background").transform;
		Assert.InRange(background.position.x - camera.position.x, -0.5f, 0.5f);
		Assert.InRange(background.position.y - camera.position.y, -0.5f, 0.5f);
	}

	[Fact]
	public void GarageFireworksGoToTheBikeAtTheEndOfTheFrame()
	{
		Game.New();
		Game.Do("click GameController StartMenuAnimation", "click GameController ClickPlayFromMenu", "click UI/Garage/Bike SelectRider");
		Assert.Equal(GameObject.Find("UI/Garage/Bike").transform.position, GameObject.Find("UI/Garage/FireworksL").transform.position);
	}

	[Fact]
	public void SceneryMeshesWithOneMaterialAreCombined()
	{
		Game.New();
		Mesh combined = Game.Get<MeshFilter>("Scenery").sharedMesh;
		Assert.Equal(6, combined.vertices.Length);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, combined.triangles);
		Assert.Equal(new Vector3(10, 1, 5), combined.vertices[4]);
		Assert.False(Game.Get<MeshRenderer>("Scenery/Tree0").enabled);
		Assert.True(Game.Get<MeshRenderer>("Scenery").enabled);
	}

	[Fact]
	public void ProgressSurvivesANewStart()
	{
		Game.New();
		Game.Riding();
		Game.Do("hold C 0.02", "wait 4", "touch ObstacleHolder/Obstacle10(Clone)", "touch FinishPoint/Finish", "wait 2.1");
		Game.Restart();
		PlayerPrefsData prefs = Game.Get<PlayerPrefsData>("Cake");
		Assert.Equal(1, prefs.GetTotalStuntCount());
		Assert.Equal(1, prefs.GetTotalStarCount());
		// Two stars and a finish leave 150 in FinishCelebratesRewardsUnlocksSavesAndGoesOn, so the
		// other 800 matches the Money=800 that a completed stunt shows in ControlTests.
		Assert.Equal(950, prefs.GetTotalMoney());
		Assert.Equal(prefs.GetLevelScore(1), prefs.GetTotalScore());
		Game.ToLevelSelect();
		Assert.True(GameObject.Find("UI/LevelSelect/Set1/Level3/Number"));
		Assert.True(GameObject.Find("UI/LevelSelect/Set1/Level4/Lock"));
		Assert.True(Game.Get<UITexture>("UI/LevelSelect/Set1/Level2/Star1").enabled);
	}
}
