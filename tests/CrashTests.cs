/*
 * Touches obstacles and ground parts and checks the crash that follows: ragdoll, camera, pieces,
 * sounds, slow motion and the fail screen.
 */
using UnityEngine;
using Xunit;

public class CrashTests
{
	[Fact]
	public void ObstacleContactTurnsTheRiderIntoARagdollAndFailsAfterSlowMotion()
	{
		Game.New();
		Game.Riding();
		Game.Do("touch ObstacleHolder/Obstacle0(Clone)");
		Assert.True(Motorcycle_Controller.crashed);
		Rigidbody hips = Game.Get<Motorcycle_Controller>("Stigma(Clone)").hips;
		Assert.False(hips.isKinematic);
		Assert.Equal(hips.transform, Camera.main.GetComponent<SmoothFollow>().target);
		// Found directly under Stigma(Clone), not under Bike_Body as in
		// BonesMakeNoSoundBeforeACrash, so the crash has reparented the rider from Bike_Body to
		// Stigma(Clone).
		Assert.True(GameObject.Find("Stigma(Clone)/GrimRider"));
		Assert.True(GameObject.Find("Stigma(Clone)/Tank").GetComponent<Rigidbody>().velocity.magnitude > 0);
		Assert.True(Game.Sound.otherSounds[1].isPlaying);
		Assert.True(Time.timeScale < 0.7f);
		Game.Do("touch Stigma(Clone)/GrimRider/Spine RampRoom(Clone)/Ramp_Main");
		Assert.True(Game.Sound.otherSounds[4].isPlaying);
		// Still in game 1.5 s after the bone hit and failed 2 s later, with the time scale back to
		// 1 by then.
		Assert.StartsWith("[InGame]", Game.Do("wait 1.5"));
		string screen = Game.Do("wait 2");
		Assert.StartsWith("[LevelFail]", screen);
		Assert.Contains("Next=RETRY", screen);
		Assert.False(GameObject.Find("UI/LevelFail/Garage/BikeReady"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WeightBlockPushesTheBikeAndCrashes()
	{
		Game.New();
		Game.IntoLevel(4);
		Game.Do("click CameraLust ReadyToPlay", "hold UpArrow 0.02");
		Transform block = GameObject.Find("ObstacleHolder/Obstacle4(Clone)").transform;
		// Putting the bike 3 units along +x from the block lets the push show as positive x
		// velocity.
		GameObject.Find("Stigma(Clone)").transform.position = block.position + new Vector3(3, 0, 0);
		Game.Do("touch ObstacleHolder/Obstacle4(Clone)");
		Assert.True(Motorcycle_Controller.crashed);
		Assert.True(Game.Body("Bike_Body").velocity.x > 1);
	}

	[Fact]
	public void BonesMakeNoSoundBeforeACrash()
	{
		Game.New();
		Game.Riding();
		Game.Do("touch Stigma(Clone)/Bike_Body/GrimRider/Spine RampRoom(Clone)/Ramp_Main");
		Assert.False(Game.Sound.otherSounds[4].isPlaying);
	}
}
