/*
 * Plays a fresh start through the tutorial into the round, then restarts with the stored prefs to
 * check that the tutorial is skipped.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void PlayAndTheTutorialStartTheRoundWithEveryLaneAndTrack()
	{
		// Start writes a prefs file with no values, so the first Play opens the tutorial's first
		// screen.
		Run.Start();
		Run.Commands("click BPlay");
		Assert.True(Run.Find("instr1").activeSelf);
		Run.Commands("click");
		Assert.True(Run.Find("instr2").activeSelf);
		Run.Commands("click");
		// The second tap stores isFirstStart as 1 in the prefs file, which Restart reads again
		// later.
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstStart"));
		Assert.False(Run.Find("BPause").activeSelf);
		// BPause stays hidden until the 1.5 second fade into the round ends.
		Run.Commands("wait 1.5");
		Assert.True(Run.Find("BPause").activeSelf);
		Assert.True(Run.Find("boxes").activeSelf);
		Assert.True(Run.Find("lightUp").activeInHierarchy);
		Assert.True(Run.Find("TramsText").activeInHierarchy);
		GlobalVariables gv = Run.GV;
		// Each of the eight lanes, two per direction, has spawned exactly one vehicle.
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { gv.SpawnedUp1, gv.SpawnedUp2, gv.SpawnedDown1, gv.SpawnedDown2, gv.SpawnedLeft1, gv.SpawnedLeft2, gv.SpawnedRight1, gv.SpawnedRight2 });
		Assert.True(Run.Find("train").activeSelf && Run.Find("train2").activeSelf);
		Assert.Equal(0, Scene.exceptions);
		// Once finished, the tutorial is not shown again: the next start goes straight to the round.
		Run.Restart();
		Run.Commands("click BPlay");
		Assert.False(Run.Find("instr1").activeSelf);
		Run.Commands("wait 1.5");
		Assert.True(Run.Find("BPause").activeSelf);
	}
}
