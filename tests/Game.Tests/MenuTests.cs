/*
 * Checks that a fresh start shows the main buttons, with no exceptions, while the camera's x
 * changes within one second.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheStartShowsTheMenuWithTheViewTurning()
	{
		Run.Start();
		Vector3 before = Run.Find("Main Camera").transform.position;
		Run.Commands("wait 1");
		Vector3 after = Run.Find("Main Camera").transform.position;
		Assert.True(Run.Find("MainButtons").activeInHierarchy);
		Assert.NotEqual(before.x, after.x);
		Assert.Equal(0, Scene.exceptions);
	}
}
