/*
 * Loads levels through Game.IntoLevel and checks where ramps, obstacles, the finish, the rider and
 * the camera end up. It also checks that pooled obstacles are reused across next-level and
 * restart. The last two tests follow the opening camera sweep as it hands control to the scroll
 * camera and then to the rider.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelLoadPlacesRampsObstaclesFinishRiderAndCamera()
	{
		Game.New();
		Game.IntoLevel(2);
		Assert.Equal(new Vector3(-45, -9.4f, 0), GameObject.Find("RampRoom(Clone)").transform.position);
		Assert.Equal(new Vector3(20, 0, 0), GameObject.Find("RampNormal(Clone)").transform.position);
		Assert.Equal(new Vector3(45, 0, 0), GameObject.Find("FinishPoint").transform.position);
		Assert.Equal(new Vector3(-94, 7.7f, 0), GameObject.Find("Stigma(Clone)").transform.position);
		// The camera starts offset from the rider spawn at (-94, 7.7) by (-3, 0.3, -7).
		Assert.Equal(new Vector3(-97, 8, -7), CameraTarget.v3InitialPosition);
		Assert.Equal(4, MenuTests.CountActive("Obstacle0(Clone)"));
		Assert.Equal(1, MenuTests.CountActive("Obstacle9(Clone)"));
		Assert.Equal(new Vector3(1, -10.9f, 0), GameObject.Find("ObstacleHolder/Obstacle9(Clone)").transform.position);
	}

	[Fact]
	public void NextLevelAndRestartsReuseThePools()
	{
		Game.New();
		Game.IntoLevel(18);
		// From level index 18, LoadLevel_Next goes to index 19, shown as Level=20. The two Resets
		// then rebuild it, and exactly 32 active Obstacle0 copies are expected afterwards.
		Game.Do("click GameController LoadLevel_Next", "click GameController Reset", "click GameController Reset");
		Assert.Contains("Level=20", Program.Screens());
		Assert.Equal(32, MenuTests.CountActive("Obstacle0(Clone)"));
	}

	[Fact]
	public void CameraSweepEndsInTheScrollCamera()
	{
		Game.New();
		Game.IntoLevel(1);
		Assert.True(GameObject.Find("UI/InGame/Skip"));
		Assert.False(GameObject.Find("UI/InGame/ScrollPanel"));
		Game.Do("wait 11.3");
		Assert.True(CameraLust.bReady);
		Assert.False(GameObject.Find("UI/InGame/Skip"));
		Assert.True(GameObject.Find("UI/InGame/ScrollPanel"));
		Assert.Equal(new Vector3(-94, 7.7f, 0), GameObject.Find("CameraLust").transform.position);
		Assert.Equal(GameObject.Find("CameraLust").transform, Camera.main.GetComponent<SmoothFollow>().target);
	}

	[Fact]
	public void SkipScrollAndUpHandTheCameraOver()
	{
		Game.New();
		Game.Ready();
		Transform lust = GameObject.Find("CameraLust").transform;
		Assert.Equal(new Vector3(-94, 7.7f, 0), lust.position);
		// Sliding the bar to 0 moves CameraLust to x 18. Holding LeftArrow then pulls it back and
		// raises the bar above 0.09.
		Game.Do("slide UI/InGame/ScrollPanel/ScrollBar 0");
		Assert.Equal(18, lust.position.x, 2);
		Game.Do("hold LeftArrow 0.5");
		Assert.True(lust.position.x < 18 && Game.Get<UIScrollBar>("UI/InGame/ScrollPanel/ScrollBar").value > 0.09f);
		Game.Do("hold UpArrow 0.02");
		Assert.True(Motorcycle_Controller.isControllable);
		Assert.Equal("CameraTarget", Camera.main.GetComponent<SmoothFollow>().target.name);
		Assert.Equal(GameObject.Find("Stigma(Clone)/Bike_Body/CameraTarget").transform.position.x, Camera.main.transform.position.x, 2);
	}
}
