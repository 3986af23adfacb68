/*
 * Puts the rider on the track with Game.Riding and checks accelerating, braking, leaning, flips
 * and stunts. It also checks the barrel sent after standing still and the crash on touchdown
 * during a stunt.
 */
using UnityEngine;
using Xunit;

public class RidingTests
{
	static bool Halo() { return GameObject.Find("Stigma(Clone)/Bike_Body/TailLight").GetComponent<Halo>().enabled; }

	[Fact]
	public void AccelerateBrakeAndLean()
	{
		Game.New();
		Game.Riding();
		Game.Do("hold UpArrow 0.5");
		Assert.True(Game.Body("Rear_Wheel").angularVelocity.z < -1);
		Assert.True(int.Parse(Game.Get<UILabel>("UI/InGame/Bonus").text) < 1000);
		// The brake key is held with SetKey rather than a hold command, so it stays down while the
		// wheel, tail light halo and dust are checked.
		Engine.SetKey(KeyCode.DownArrow, true);
		Game.Do("wait 0.1");
		Assert.True(Game.Body("Rear_Wheel").freezeRotation);
		Assert.Equal(Vector3.zero, Game.Body("Rear_Wheel").angularVelocity);
		Assert.True(Halo());
		Assert.True(GameObject.Find("Stigma(Clone)/Rear_Wheel/Dust"));
		Engine.SetKey(KeyCode.DownArrow, false);
		Game.Do("wait 0.1");
		Assert.False(Halo());
		Assert.False(GameObject.Find("Stigma(Clone)/Rear_Wheel/Dust"));
		Game.Do("hold RightArrow 0.1");
		Assert.True(Game.Body("Bike_Body").angularVelocity.z < 0);
	}

	[Fact]
	public void BrakingOnTheGroundAddsDragAndScreeches()
	{
		Game.New();
		Game.Riding();
		Game.Land();
		// A speed of 2 puts the landed bike in motion before the brake is pressed.
		Game.Body("Bike_Body").velocity = new Vector3(2, 0, 0);
		Engine.SetKey(KeyCode.DownArrow, true);
		Game.Do("wait 0.1");
		Assert.Equal(10, Game.Body("Rear_Wheel").drag);
		Assert.True(Game.Sound.bikeSounds[3].isPlaying);
	}

	[Fact]
	public void FullFlipPaysOneHundredWithItsPopup()
	{
		Game.New();
		Game.Riding();
		string screen = Game.Do("hold LeftArrow 1.2");
		Assert.Contains("Score=100", screen);
		Assert.Contains("Popup0=FLIP +100", screen);
	}

	[Fact]
	public void StandingStillForFiveSecondsSendsTheBarrel()
	{
		Game.New();
		Game.Riding();
		Transform barrel = GameObject.Find("Stigma(Clone)/KillBarrel").transform, body = GameObject.Find("Stigma(Clone)/Bike_Body").transform;
		// At 4.8 seconds the barrel is still more than 90 away. 0.3 seconds later it is expected
		// between 70 and 86, so it has started toward the bike.
		Game.Do("wait 4.8");
		Assert.True(Vector3.Distance(barrel.position, body.position) > 90);
		Game.Do("wait 0.3");
		float distance = Vector3.Distance(barrel.position, body.position);
		Assert.True(distance < 86 && distance > 70);
		Game.Do("wait 2", "touch Stigma(Clone)/KillBarrel");
		Assert.True(Motorcycle_Controller.crashed);
		Assert.True(GameObject.Find("Stigma(Clone)/KillBarrel"));
	}

	[Theory]
	[InlineData("C", "Popup2", 250, 800)]
	[InlineData("X", "Popup3", 150, 500)]
	[InlineData("Z", "Popup4", 50, 300)]
	public void StuntsPayWithTheirPopupsOnceTheyComplete(string key, string popup, int score, int money)
	{
		Game.New();
		Game.Riding();
		string screen = Game.Do("hold " + key + " 0.02");
		// Polls in 0.1 second steps for up to 4 seconds until the score leaves 0, since a stunt
		// pays only once it completes.
		for (int i = 0; i < 40 && screen.Contains("Score=0"); i++) screen = Game.Do("wait 0.1");
		// The trailing space stops a value like 250 from matching a longer number such as 2500.
		Assert.Contains("Score=" + score + " ", screen);
		Assert.Contains("Money=" + money + " ", screen);
		Assert.Contains(popup + "=", screen);
		Assert.Equal(1, Game.Get<PlayerPrefsData>("Cake").GetTotalStuntCount());
	}

	[Fact]
	public void TouchingDownDuringAStuntIsACrash()
	{
		Game.New();
		Game.Riding();
		Game.Do("hold C 0.02");
		Game.Land();
		Game.Do("wait 0.1");
		Assert.True(Motorcycle_Controller.crashed);
		Assert.StartsWith("[LevelFail]", Game.Do("wait 4"));
		Assert.Equal(0, Game.Get<CakeFactory>("Cake").GetCurrentScore());
	}
}
