using System.Linq;
using UnityEngine;
using Xunit;

public class FireTruckTests
{
	static bool Lit(string edge)
	{
		Transform t = Run.Find(edge).transform;
		return t.FindChild("FireRedL").light.enabled || t.FindChild("FireBlueL").light.enabled;
	}

	/// <summary>
	/// The warning light flashes, the truck comes with its lights and siren, drives its lane
	/// through the red light and leaves; its lane's flag clears and the lane spawns cars again.
	/// The lane's light is green for the first seconds so its waiting car clears out of the way.
	/// </summary>
	static void TruckPasses(string light, string truck, string edge, System.Func<bool> flag, string pool)
	{
		Run.Commands("click " + light, "wait 10", "click " + light);
		Assert.True(flag());
		Assert.True(Run.Until(() => Lit(edge), 30f));
		Assert.True(Run.Until(() => Run.Find(truck).activeSelf, 16f));
		Assert.False(Lit(edge));
		Run.Commands("wait 2");
		Assert.True(Run.Find(truck).transform.FindChild("fire truck").FindChild("FireRedL").light.enabled || Run.Find(truck).transform.FindChild("fire truck").FindChild("FireRedR").light.enabled);
		Assert.True(Run.Find(truck).audio.isPlaying && Run.Find(truck).audio.volume > 0f);
		int cars = Run.GV.AmountCars;
		Assert.True(Run.Until(() => !flag(), 40f));
		Assert.True(Run.GV.AmountCars > cars);
		bool[] before = "abcdef".Select(c => Run.Find(pool + c).activeSelf).ToArray();
		Assert.True(Run.Until(() => Enumerable.Range(0, 6).Any(i => !before[i] && Run.Find(pool + "abcdef"[i]).activeSelf), 6f));
		Assert.True(Run.Until(() => !Run.Find(truck).activeSelf, 12f));
		Assert.False(WaitRandomSeconds.instance.gameOverBool);
		Assert.Equal(0, Scene.exceptions);
	}

	[Fact]
	public void KeyFSendsTheUp1TruckAndTheUp1LaneComesBack()
	{
		Run.Start();
		Run.Round();
		Run.Commands("key f");
		CreateFireTruck trucks = CreateFireTruck.instance;
		TruckPasses("lightUp", "FTUp1", "FTEdgeUp1", () => trucks.FireTruckUp1, "VehicleUp1");
	}

	[Fact]
	public void ASideLaneTruckPassesAndItsLaneComesBack()
	{
		Run.Start();
		Run.Round();
		CreateFireTruck trucks = CreateFireTruck.instance;
		// As CreateFireVeh does for its pick of the Left2 lane.
		trucks.FireTruckLeft2 = true;
		trucks.StartCoroutine("FTL2");
		TruckPasses("lightLeft", "FTL2", "FTEdgeLeft2", () => trucks.FireTruckLeft2, "VehicleLeft");
	}
}
