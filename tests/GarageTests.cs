/*
 * Runs the garage through Game.Do command strings and checks the returned screen text and scene
 * objects for the rider carousel, buying, selecting and the cue shown after a level. Every test
 * starts from Game.New. Money and ownership are written straight to the PlayerPrefsData on the
 * object named Cake before the clicks that read them.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	static string OpenGarage()
	{
		return Game.Do("click GameController StartMenuAnimation", "click GameController ClickPlayFromMenu");
	}

	[Fact]
	public void NextAndPreviousSwitchTexturesSpecsAndPrice()
	{
		Game.New();
		OpenGarage();
		string screen = Game.Do("click UI/Garage/Bike NextRider");
		Assert.Contains("Specs1=RIDER 2", screen);
		Assert.Contains("Price=$  8000", screen);
		Assert.Contains("Buy=BUY", screen);
		Assert.Equal("Bike1", Game.Get<PlayerSelection>("UI/Garage/Bike").Bike.mainTexture.name);
		// The second NextRider reaches the third rider, priced 30000, where the Next arrow is
		// expected to be disabled.
		Assert.Contains("Price=$  30000", Game.Do("click UI/Garage/Bike NextRider"));
		Assert.False(Game.Get<UITexture>("UI/Garage/Next").enabled);
		Assert.Contains("Specs0=RIDER 1", Game.Do("click UI/Garage/Bike PrevRider", "click UI/Garage/Bike PrevRider"));
		Assert.False(Game.Get<UITexture>("UI/Garage/Previous").enabled);
	}

	[Fact]
	public void BuyNeedsEnoughMoneyThenOwnsSelectsAndSaves()
	{
		Game.New();
		OpenGarage();
		Assert.Contains("NoMoney=NOT ENOUGH MONEY", Game.Do("click UI/Garage/Bike NextRider", "click UI/Garage/Bike Buy"));
		// 9000 minus the 8000 price of rider 2 leaves the 1000 asserted below. The selected index
		// is 1 because the screen labels index 1 as RIDER 2.
		Game.Get<PlayerPrefsData>("Cake").SetTotalMoney(9000);
		string screen = Game.Do("click UI/Garage/Bike Buy");
		Assert.Contains("Selected=SELECTED", screen);
		Assert.Contains("Money=$  1000", screen);
		Assert.Equal(1, CakeFactory.iSelectedRider);
		// The assertions after Restart expect both the ownership and the balance to survive it.
		Game.Restart();
		Assert.True(Game.Get<PlayerPrefsData>("Cake").GetRiderOwnedStatus(1));
		Assert.Equal(1000, Game.Get<PlayerPrefsData>("Cake").GetTotalMoney());
	}

	[Fact]
	public void SelectSetsTheBikeSpeedForTheNextSpawn()
	{
		Game.New();
		Game.Get<PlayerPrefsData>("Cake").SetRiderOwnedStatus(2, true);
		OpenGarage();
		Game.Do("click UI/Garage/Bike NextRider", "click UI/Garage/Bike NextRider",
			"click UI/Garage/Bike SelectRider", "click GameController ClickPlayFromPlayerSelection", "wait 0.1", "click UI/LevelSelect/Set1/Level1 LoadLevel");
		Assert.Equal(80, Game.Get<Motorcycle_Controller>("Stigma(Clone)").speed);
	}

	[Fact]
	public void AfterALevelTheGarageBlinksAndTheNewBikeIsAnnounced()
	{
		Game.New();
		Game.IntoLevel(7);
		// 8000 matches the rider 2 price, and the finish screen is expected to announce that bike.
		Game.Get<PlayerPrefsData>("Cake").SetTotalMoney(8000);
		Game.Do("click CameraLust ReadyToPlay", "hold UpArrow 0.02", "touch FinishPoint/Finish");
		Game.Do("wait 2.5");
		Assert.True(GameObject.Find("UI/LevelComplete/Garage/BikeReady"));
		Assert.True(GarageBlink.bGarage1);
		bool blinking = GameObject.Find("UI/LevelComplete/Garage/Blink");
		Game.Do("wait 0.6");
		Assert.NotEqual(blinking, (bool)GameObject.Find("UI/LevelComplete/Garage/Blink"));
		Assert.Contains("Specs1=RIDER 2", Game.Do("click GameController ClickPlayFromMenu"));
		Assert.False(GarageBlink.bGarage1);
	}
}
