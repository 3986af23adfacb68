/*
 * Presses on-screen controls through Game's commands and checks wheel spin, engine sound and
 * pitch, the stunt and its payout, and quality kept across a new start.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
	[Fact]
	public void OnScreenAccelerateDrivesTheRearWheelAndEngineSound()
	{
		Game.New();
		Game.Ready();
		Game.Do("click GameController PressAccelerate", "wait 0.5");
		Assert.True(Motorcycle_Controller.isControllable);
		// A rear-wheel spin below -1 on z shows the throttle reached the wheel within half a
		// second.
		Assert.True(Game.Body("Rear_Wheel").angularVelocity.z < -1);
		Assert.True(Game.Sound.bikeSounds[2].isPlaying);
		Game.Do("click GameController ReleaseAccelerate", "wait 0.04");
		Assert.False(Game.Sound.bikeSounds[2].isPlaying);
	}

	[Fact]
	public void OnScreenStuntInTheAirPaysOnceItCompletes()
	{
		Game.New();
		Game.Riding();
		Game.Do("click GameController ClickStunt1");
		Assert.Equal("ChristIn", PlayingClip());
		string screen = Game.Do("wait 4");
		Assert.Contains("Score=250", screen);
		Assert.Contains("Money=800", screen);
	}

	/// <summary>
	/// A clip counts when its time is strictly between 0 and its length while the Animation plays;
	/// the array order picks the first such name, and null means none.
	/// </summary>
	internal static string PlayingClip()
	{
		Animation rider = Game.Get<Animation>("Stigma(Clone)/Bike_Body/GrimRider");
		foreach (string clip in new[] { "ChristIn", "SupermanIn", "SideKickIn", "Dance1", "Idle" })
			if (rider[clip].time > 0 && rider[clip].time < rider[clip].length && rider.isPlaying) return clip;
		return null;
	}

	[Fact]
	public void EnginePitchFollowsTheThrottle()
	{
		Game.New();
		Game.Riding();
		Game.Do("click GameController PressAccelerate", "wait 0.5");
		float throttle = Game.Sound.bikeSounds[2].pitch;
		Game.Do("click GameController ReleaseAccelerate", "wait 0.5");
		Assert.True(Game.Sound.bikeSounds[2].pitch < throttle - 0.1f);
	}

	[Fact]
	public void SavedQualityIsAppliedAndShownOnTheNextStart()
	{
		Game.New();
		Game.Do("click GameController StartMenuAnimation", "click GameController ClickSettings", "slide UI/Settings/Quality 0.4", "click GameController ExitSettings");
		// Restart keeps the save folder, so the level and slider come back only through saved
		// settings.
		Game.Restart();
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(0.4f, Game.Get<SoundControl>("Sound").qualitySlider.value, 3);
	}
}
