/*
 * Follows the tram named train as it stops at red, leaves on green, is counted and respawns, and
 * checks how the tram counter draws a count.
 */
using UnityEngine;
using Xunit;

public class TramTests
{
	[Fact]
	public void ATramHeldAtRedGoesOnGreenIsCountedAndComesBack()
	{
		Run.Start();
		Run.Round();
		Transform tram = Run.Find("train").transform;
		// The tram halts at z = -22 and stays there for three more seconds while its light is red.
		Assert.True(Run.Until(() => tram.position.z == -22f, 20f));
		Run.Commands("wait 3");
		Assert.Equal(-22f, tram.position.z);
		// Clicking the light spawns a horn clone; once the tram drives off and deactivates,
		// AmountTrams is 1.
		Run.Commands("click lightTrainUp");
		Assert.NotNull(GameObject.Find("TrainHorn(Clone)"));
		Assert.True(Run.Until(() => !tram.gameObject.activeSelf, 20f));
		Assert.Equal(1, Run.GV.AmountTrams);
		Assert.True(Run.Until(() => tram.gameObject.activeSelf, 15.5f));
		Assert.Equal(0, Scene.exceptions);
	}

	[Fact]
	public void TheTramCounterShowsTheCountWithItsDigits()
	{
		Run.Start();
		Run.Round();
		// 42 shows as "42", with one digit material per place; TramsDigit2 stays off because the
		// count has two digits.
		Run.GV.AmountTrams = 42;
		Run.Commands("wait 0.1");
		Assert.Equal("42", Run.Get<TextMesh>("TramsText").text);
		Assert.Equal("4", Run.Find("TramsDigit0").renderer.material.name);
		Assert.Equal("2", Run.Find("TramsDigit1").renderer.material.name);
		Assert.True(Run.Find("TramsDigit1").renderer.enabled);
		Assert.False(Run.Find("TramsDigit2").renderer.enabled);
	}
}
