/*
 * Checks how WaitRandomSeconds raises the car and tram speed multipliers on each loop, and that
 * newly spawned cars and trams take the current values.
 */
using UnityEngine;
using Xunit;

public class SpeedTests
{
	[Fact]
	public void BothMultipliersRiseEachLoopAndNewCarsAndTramsTakeThem()
	{
		Run.Start();
		Run.Round();
		// After 15.5 seconds one loop has run, so cars expect 1.2 × 1.02 ≈ 1.224 and trams 1.4 ×
		// 1.02 = 1.428, compared to four decimal places.
		Run.Commands("click lightUp", "click lightTrainUp", "wait 15.5");
		WaitRandomSeconds speeds = WaitRandomSeconds.instance;
		Assert.Equal(1.2f * 1.02f, speeds.carSpeedMultiplyer, 4);
		Assert.Equal(1.4f * 1.02f, speeds.trainSpeedMultiplyer, 4);
		GameObject car = Run.GV.VehUp1;
		// A replacement car in the up lane must carry the multiplier current at its spawn.
		Assert.True(Run.Until(() => Run.GV.VehUp1 != car, 20f));
		Assert.Equal(speeds.carSpeedMultiplyer, Run.GV.VehUp1.GetComponent<SpeedControll>().carSpeedMultiplyer);
		Assert.True(Run.Until(() => !Run.Find("train").activeSelf, 20f));
		Assert.True(Run.Until(() => Run.Find("train").activeSelf, 16f));
		Assert.Equal(speeds.trainSpeedMultiplyer, Run.Get<SpeedControll>("train").trainSpeedMultiplyer);
	}

	[Fact]
	public void PastTwoHundredAndFiftyPointsTheLoopsSlowToThreePercentEveryTwentyFiveSeconds()
	{
		Run.Start();
		Run.Round();
		// Past 250 points the first rise is still 2%; the next one comes 25 seconds later, not by
		// 38.5 seconds but by 40.5, with cars at 1.224 × 1.03 ≈ 1.2607.
		Run.GV.AmountCars = 251;
		Run.Commands("wait 15.5");
		Assert.Equal(1.2f * 1.02f, WaitRandomSeconds.instance.carSpeedMultiplyer, 4);
		Run.Commands("wait 23");
		Assert.Equal(1.2f * 1.02f, WaitRandomSeconds.instance.carSpeedMultiplyer, 4);
		Assert.Equal(1.4f * 1.02f, WaitRandomSeconds.instance.trainSpeedMultiplyer, 4);
		Run.Commands("wait 2");
		Assert.Equal(1.2f * 1.02f * 1.03f, WaitRandomSeconds.instance.carSpeedMultiplyer, 4);
		Assert.Equal(1.4f * 1.02f * 1.03f, WaitRandomSeconds.instance.trainSpeedMultiplyer, 4);
	}
}
