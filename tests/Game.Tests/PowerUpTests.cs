/*
 * Checks the shop and the two power-ups bought there. The shop test spends points from a seeded
 * balance. The power-up tests seed one charge in player prefs, wait for the power-up button and
 * use it. They then watch the cars of the Up1, Left2, Right2 and Down1 pools for one thrown
 * sideways until the power-up ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void APurchaseTakesFiveHundredPointsAndWithoutThemTheAlertRefuses()
	{
		Run.Start(("GatheredPoints", 700));
		Run.Commands("click BShop");
		Assert.Equal(0f, Run.Find("Shop").transform.localPosition.x);
		// Points show as six digits with leading zeros, so 700 reads 000700.
		Assert.Equal("000700", Run.Get<TextMesh>("PointsTXT").text);
		Run.Commands("click BuyTsunami");
		Assert.NotNull(GameObject.Find("Coin(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("TsunamisBought"));
		// A tsunami costs 500, so 700 falls to 200, which is too little for the meteor tried
		// below.
		Assert.Equal(200, PlayerPrefs.GetInt("GatheredPoints"));
		Assert.Equal(1, Run.GV.TsunamiAmount);
		Run.Commands("wait 2");
		Assert.Equal("1x", Run.Get<TextMesh>("TsunamiCounterTXT").text);
		Assert.Equal("000200", Run.Get<TextMesh>("PointsTXT").text);
		Assert.Equal("1", Run.Find("Tsunami0").renderer.material.name);
		string said = Run.Commands("click BuyMeteor", "wait 2");
		Assert.Contains("Alert: Not enough Points | You need 500 Points to get the Meteor.", said);
		Assert.Equal(0, PlayerPrefs.GetInt("MeteorBought"));
		Assert.Equal(200, PlayerPrefs.GetInt("GatheredPoints"));
		Assert.Equal("0x", Run.Get<TextMesh>("MeteorCounterTXT").text);
		said = Run.Commands("click BShopback");
		// The shop slides out to -150 when closed.
		Assert.Equal(-150f, Run.Find("Shop").transform.localPosition.x);
		Assert.True(Run.Find("MainButtons").activeSelf);
		Assert.Contains("RevMob: full-screen ad", said);
	}
}

public class PowerUpTests
{
	static bool AnyFlung()
	{
		// A car counts as flung while it is active and has any x velocity.
		return WaitRandomSeconds.instance.Up1GOs.Concat(WaitRandomSeconds.instance.Left2GOs).Concat(WaitRandomSeconds.instance.Right2GOs)
			.Concat(WaitRandomSeconds.instance.Down1GOs).Any(car => car.activeSelf && car.rigidbody.velocity.x != 0f);
	}

	/// <summary>Runs until the power-up has ended; says whether a car was flung meanwhile.</summary>
	static bool UntilTheEnd()
	{
		bool flung = false;
		// The or-assignment runs AnyFlung on every frame and keeps a hit, so an early fling still
		// counts once tsunami turns false. The meteor test waits on the same tsunami flag.
		Assert.True(Run.Until(() => (flung |= AnyFlung()) && !WaitRandomSeconds.instance.tsunami, 40f));
		return flung;
	}

	[Fact]
	public void ATsunamiSpendsItsChargeFlingsTheCarsAndTheRoundGoesOn()
	{
		Run.Start(("TsunamisBought", 1));
		Run.Round();
		// The button is expected to show within 15 seconds of the round's start.
		Run.Commands("wait 15");
		Assert.True(Run.Find("TsunamiButton").activeSelf);
		Vector3 rest = Run.Find("Main Camera").transform.localPosition;
		Run.Commands("click TsunamiButton", "wait 0.5");
		Assert.Equal(0, PlayerPrefs.GetInt("TsunamisBought"));
		Assert.True(Run.Find("Wave").activeSelf);
		Assert.True(Run.Get<SpawnManager>("SpawnManager").tsunamiOnTheWay);
		// The camera is shaken off its rest x while the wave is on.
		Assert.NotEqual(rest.x, Run.Find("Main Camera").transform.localPosition.x);
		// The first Up1 car is no longer kinematic, so the wave can push it.
		Assert.False(Run.Find("VehicleUp1a").rigidbody.isKinematic);
		Assert.True(UntilTheEnd());
		Assert.False(Run.Find("Wave").activeSelf);
		Assert.False(WaitRandomSeconds.instance.gameOverBool);
		// At least one of the first two Up1 cars must be back on the road after the wave.
		Assert.True(Run.Find("VehicleUp1a").activeSelf || Run.Find("VehicleUp1b").activeSelf);
		Assert.True(Run.Find("BPause").collider.enabled);
		Assert.False(Run.Find("TsunamiButton").activeSelf);
		Assert.Equal(0, Scene.exceptions);
	}

	[Fact]
	public void AMeteorShowerSpendsItsChargeFlingsTheCarsItHitsAndTheRoundGoesOn()
	{
		Run.Start(("MeteorBought", 1));
		Run.Round();
		Run.Commands("wait 15");
		Assert.True(Run.Find("MeteorButton").activeSelf);
		Run.Commands("click MeteorButton");
		Assert.Equal(0, PlayerPrefs.GetInt("MeteorBought"));
		// Pause cannot be clicked during the shower, and it is expected to work again once the
		// shower ends.
		Assert.False(Run.Find("BPause").collider.enabled);
		Vector3 rest = Run.Find("Main Camera").transform.localPosition;
		Run.Commands("wait 4.5");
		Assert.NotEqual(rest.x, Run.Find("Main Camera").transform.localPosition.x);
		Assert.True(UntilTheEnd());
		Assert.False(WaitRandomSeconds.instance.gameOverBool);
		Assert.True(Run.Find("BPause").collider.enabled);
		Assert.False(Run.Find("MeteorButton").activeSelf);
		Assert.Equal(0, Scene.exceptions);
	}
}
