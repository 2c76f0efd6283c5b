/*
 * Checks the lane traffic: cars leave on green and their pools spawn the next car, a car stops at
 * the red stop line, and queued cars fill the slots behind it and leave one after another. It also
 * checks that a turning car waits its turn. Cars are named by pool plus a letter from a to f, and
 * the queue slots are read from the z position.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LaneTests
{
	static float Z(string name) { return Run.Find(name).transform.position.z; }
	static float X(string name) { return Run.Find(name).transform.position.x; }

	/// <summary>Cars of each pool that left the road (went back to the pool) while the frames ran.</summary>
	static HashSet<string> Leaving(string[] pools, float seconds)
	{
		HashSet<string> left = new HashSet<string>();
		// This holds the last seen active state of each car. A car seen for the first time is only
		// recorded, so a car already gone when watching starts counts for nothing.
		Dictionary<GameObject, bool> was = new Dictionary<GameObject, bool>();
		Run.Until(() =>
		{
			foreach (string pool in pools)
			{
				foreach (char c in "abcdef")
				{
					GameObject car = Run.Find(pool + c);
					// A change from active to inactive between two frames marks the car's pool.
					// The set holds pool names, so several cars of one pool count once.
					if (was.ContainsKey(car) && was[car] && !car.activeSelf) left.Add(pool);
					was[car] = car.activeSelf;
				}
			}
			// This is never true, so Until runs the full period and its result is ignored.
			return false;
		}, seconds);
		return left;
	}

	[Fact]
	public void CarsOfAllEightLanesLeaveAndTheirLanesSpawnTheNext()
	{
		// Lanes that cross go green in rounds of their own, before the lights start changing by themselves.
		string[][] rounds = {
			new[] { "lightUp lightDown", "VehicleUp1", "VehicleUp2", "VehicleDown1", "VehicleDown2" },
			new[] { "lightLeft", "VehicleLeftDown", "VehicleLeft" },
			new[] { "lightRight", "VehicleRightUp", "VehicleRight" } };
		foreach (string[] round in rounds)
		{
			Run.Start();
			Run.Round();
			foreach (string light in round[0].Split(' ')) Run.Commands("click " + light);
			// The first entry holds the light names, and the rest are the pools those lights free.
			string[] lanes = round[1..];
			HashSet<string> left = Leaving(lanes, 30f);
			Assert.Equal(lanes.Length, left.Count);
			Assert.True(Run.GV.AmountCars >= lanes.Length);
			string cars = Run.GV.AmountCars.ToString();
			Assert.Equal(cars, Run.Get<TextMesh>("CarsText").text);
			// The last digit's renderer shows the final digit of the count; for example, 12 cars
			// check that CarsDigit1's material is named 2.
			Assert.Equal(cars[^1..], Run.Find("CarsDigit" + (cars.Length - 1)).renderer.material.name);
			foreach (string lane in lanes) Assert.Contains("abcdef", c => Run.Find(lane + c).activeSelf);
			Assert.Equal(0, Scene.exceptions);
		}
	}

	[Fact]
	public void ACarBrakesAtTheRedStopLineAndGoesOnGreen()
	{
		Run.Start();
		Run.Round();
		Assert.True(Run.Until(() => Run.Get<VehicleUp1>("VehicleUp1a").currentVehState == VehicleUp1.VehState.OnRedLightStopped1st, 20f));
		Run.Commands("wait 5");
		Assert.Equal(-15f, Z("VehicleUp1a"), 2);
		Run.Commands("click lightUp");
		Assert.True(Run.Until(() => !Run.Find("VehicleUp1a").activeSelf, 30f));
		Assert.True(Run.GV.AmountCars >= 1);
	}

	[Fact]
	public void QueuedCarsTakeTheSecondAndThirdSlotsAndLeaveInOrder()
	{
		Run.Start();
		Run.Round();
		Assert.True(Run.Until(() => Run.Get<VehicleUp1>("VehicleUp1c").currentVehState == VehicleUp1.VehState.OnRedLightStopped3rd, 60f));
		// The stop slots lie 7 units apart, at -15, -22 and -29.
		Assert.Equal(new[] { -15f, -22f, -29f }, new[] { Z("VehicleUp1a"), Z("VehicleUp1b"), Z("VehicleUp1c") });
		// On green the cars move off about a second apart, first to third, which the two waits
		// below check step by step.
		Run.Commands("click lightUp", "wait 0.5");
		Assert.True(Z("VehicleUp1a") > -15f);
		Assert.Equal(new[] { -22f, -29f }, new[] { Z("VehicleUp1b"), Z("VehicleUp1c") });
		Run.Commands("wait 1");
		Assert.True(Z("VehicleUp1b") > -22f);
		Assert.Equal(-29f, Z("VehicleUp1c"));
		Run.Commands("wait 1");
		Assert.True(Z("VehicleUp1c") > -29f);
	}

	[Fact]
	public void TheThirdTurningCarWaitsForTheSecondOfItsOwnLane()
	{
		Run.Start();
		Run.Round();
		VehicleLeft1 third = Run.Get<VehicleLeft1>("VehicleLeftDownc");
		Assert.True(Run.Until(() => third.currentVehState == VehicleLeft1.VehState.MovingUpTo3ndQueue, 60f));
		Run.Commands("click lightLeft", "wait 0.5");
		// Half a second after green, the third turning car is still in its two-second wait, and it
		// must leave that state within three seconds.
		Assert.Equal(VehicleLeft1.VehState.Wait2Sec, third.currentVehState);
		Assert.True(Run.Until(() => third.currentVehState != VehicleLeft1.VehState.Wait2Sec, 3f));
		Assert.Equal(0, Scene.exceptions);
	}
}
