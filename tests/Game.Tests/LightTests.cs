/*
 * Checks the six traffic lights through reflection on the game's types. Green reads the
 * GlobalVariables field named Semafor plus the light, so TrainUp reads SemaforTrainUp. Listening
 * finds the light's script type, Light plus the name, in the assembly that holds LightUp, and
 * reads its touchSemaforListener flag.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LightTests
{
	static readonly string[] Lights = { "Up", "Down", "Left", "Right", "TrainUp", "TrainDown" };

	static bool Green(string light) { return (bool)typeof(GlobalVariables).GetField("Semafor" + light).GetValue(Run.GV); }
	static Material[] Box(string light) { return Run.Find("Box" + light).transform.FindChild("Mesh").renderer.materials; }
	static bool Listening(string light)
	{
		Component script = Run.Find("light" + light).GetComponent(typeof(LightUp).Assembly.GetType("Light" + light));
		return (bool)script.GetType().GetField("touchSemaforListener").GetValue(script);
	}

	[Fact]
	public void EachTapFlipsTheLightRecoloursItsBoxAndReopensTapsAfterAPause()
	{
		Run.Start();
		Run.Round();
		foreach (string light in Lights)
		{
			Run.Commands("click light" + light);
			Assert.True(Green(light), light);
			// Green lights the third material fully red and dims the first to 25/255.
			Assert.Equal(1f, Box(light)[2].color.r);
			Assert.Equal(25f / 255f, Box(light)[0].color.r);
			Assert.False(Listening(light));
			Run.Commands("click light" + light);
			Assert.True(Green(light), light + " takes no tap while it switches");
			// Train lights take taps again after 0.3 seconds, and road lights after 0.8.
			Run.Commands(light.StartsWith("Train") ? "wait 0.3" : "wait 0.8");
			Assert.True(Listening(light));
			Run.Commands("click light" + light, "wait 0.8");
			Assert.False(Green(light), light);
			Assert.Equal(1f, Box(light)[0].color.r);
		}
		Assert.True(Run.GV.VU1MoveFromRed == false && Run.GV.VU2MoveFromRed == false);
		Assert.Equal(0, Scene.exceptions);
	}

	[Fact]
	public void WithFiveCarsThroughARedLightCountsDownAndSwitchesItself()
	{
		// The counters are in the same order as Lights, so an index found here names the light.
		string[] counters = { "LightU", "LightD", "LightL", "LightR", "LightUT", "LightDT" };
		Run.Start();
		Run.Round();
		Run.Commands("click lightUp", "click lightDown");
		Assert.True(Run.Until(() => Run.GV.AmountCars >= 5, 60f));
		Run.Commands("click lightUp", "click lightDown");
		int chosen = -1;
		// The assignment inside the lambda keeps the index of the counter showing 7. From there
		// the counter must reach 1 within 7 seconds, and then the light goes green and clears its
		// text.
		Assert.True(Run.Until(() => (chosen = System.Array.FindIndex(counters, c => Run.Get<TextMesh>(c).text == "7")) >= 0, 40f));
		string light = Lights[chosen];
		Assert.False(Green(light));
		Assert.True(Run.Until(() => Run.Get<TextMesh>(counters[chosen]).text == "1", 7f));
		Assert.True(Run.Until(() => Green(light), 1.5f));
		Assert.Equal("", Run.Get<TextMesh>(counters[chosen]).text);
	}
}
