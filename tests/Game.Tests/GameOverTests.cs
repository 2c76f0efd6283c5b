/*
 * Drives rounds to their end and checks what follows: the crash effects, points and ads, score
 * sharing, the saved best, the return to the menu and the leaderboard. Each test starts a fresh
 * game with Run.Start, sometimes seeding player prefs such as GatheredPoints or HScore1. Run.Round
 * then begins play, and Run.Commands feeds clicks, keys and waits. Run.Until is asserted true, so
 * each test counts on its condition holding within the given seconds of game time. Checks read
 * scene objects by name, the game's globals through Run.GV, the prefs, and the text log in
 * Run.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	/// <summary>All four roads green until two crossing cars meet in the junction.</summary>
	static void Crash()
	{
		// Turning both crossing roads green at once is what lets a crash happen, and 60 seconds is
		// the time allowed for two cars to meet.
		Run.Commands("click lightUp", "click lightLeft", "click lightDown", "click lightRight");
		Assert.True(Run.Until(() => WaitRandomSeconds.instance.gameOverBool, 60f));
	}

	[Fact]
	public void CrossingCarsMeetingInTheJunctionEndTheRound()
	{
		Run.Start(("GatheredPoints", 100));
		Run.Round();
		// The train light is turned green first, so that the check below can show that the round's
		// end turns it back.
		Run.Commands("click lightTrainUp");
		Crash();
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.NotNull(GameObject.Find("Fluffy Smoke Large(Clone)"));
		Assert.NotNull(GameObject.Find("crashSfx(Clone)"));
		foreach (string light in new[] { "lightUp", "lightDown", "lightLeft", "lightRight" })
		{
			// Box names follow from light names, so lightUp gives BoxUp. A full red in
			// materials[0] is the red lamp lit, as in LightTests, so every road light must read
			// red after the crash.
			Assert.Equal(1f, Run.Find(light.Replace("light", "Box")).transform.FindChild("Mesh").renderer.materials[0].color.r);
		}
		Assert.False(Run.GV.SemaforTrainUp);
		// The Chartboost interstitial is requested at once, while the RevMob ad appears only with
		// the game-over screen 3.6 seconds later.
		Assert.Contains("CBShowInterstitial", Run.Log);
		Assert.False(Run.Find("BPause").activeSelf);
		// The round's cars and trams are added to the seeded points; for example, 7 cars and 1
		// tram give 108.
		Assert.Equal(100 + Run.GV.AmountCars + Run.GV.AmountTrams, PlayerPrefs.GetInt("GatheredPoints"));
		Assert.DoesNotContain("RevMob", Run.Log);
		Run.Commands("wait 3.6");
		Assert.True(Run.Find("GAMEOVER").activeSelf);
		Assert.True(Run.Find("GameOverCollider").activeSelf);
		Assert.True(Run.Find("ShareScore").activeSelf);
		Assert.Contains("RevMob: full-screen ad", Run.Log);
		Assert.Equal(0, Scene.exceptions);
	}

	[Fact]
	public void NoAdIsRequestedWhileTheAdSettingsForbidThem()
	{
		Run.Start();
		Run.Round();
		XMLAdsControll.instance.revmobON = false;
		XMLAdsControll.instance.chartboostON = false;
		Crash();
		Run.Commands("wait 3.6");
		Assert.True(Run.Find("GAMEOVER").activeSelf);
		Assert.DoesNotContain("CBShowInterstitial", Run.Log);
		Assert.DoesNotContain("RevMob", Run.Log);
	}

	[Fact]
	public void ShareScorePostsTheRoundsScoreOnlyAfterConnectFB()
	{
		Run.Start();
		Run.Round();
		Crash();
		// Before ConnectFB, the share is attempted but reports False.
		Assert.Contains("posting score result: False", Run.Commands("wait 3.6", "click ShareScore"));
		// Closing the game-over screen, connecting and waiting 11 seconds is expected to leave
		// ConnectFB hidden.
		Run.Commands("click GameOverCollider", "wait 2", "click ConnectFB", "wait 11");
		Assert.False(Run.Find("ConnectFB").activeSelf);
		Run.Round();
		Crash();
		string shared = Run.Commands("wait 3.6", "click ShareScore");
		// Line endings are normalized so the trailing newline can be matched. The newline also
		// keeps a longer number, such as 12 when the score is 1, from counting as a match.
		Assert.Contains("posted score " + (Run.GV.AmountCars + Run.GV.AmountTrams) + "\n", shared.Replace("\r", ""));
		Assert.Contains("posting score result: True", shared);
		Run.Commands("click GameOverCollider", "wait 2.1");
		Assert.False(Run.Find("ConnectFB").activeSelf);
		Assert.Equal(0, Scene.exceptions);
	}

	/// <summary>Two cars of the Up1 lane, both moving bodies, the second driven into the first.</summary>
	static SpeedControll[] Touching(string first, string second, Vector3 at)
	{
		Run.Start();
		Run.Round();
		Assert.True(Run.Until(() => Run.Find(first).activeSelf && Run.Find(second).activeSelf, 30f));
		SpeedControll[] cars = { Run.Get<SpeedControll>(first), Run.Get<SpeedControll>(second) };
		foreach (SpeedControll car in cars)
		{
			// The tweens are stopped so that only the set speeds and the bodies move the two cars.
			iTween.StopByName(car.gameObject.name);
			car.GetComponent<DisableKinematic>().DisableKin();
		}
		cars[0].transform.position = at;
		// The follower starts one unit behind the leader in z at twice its speed, so the two touch
		// within the 0.1 seconds waited.
		cars[1].transform.position = new Vector3(at.x, at.y, at.z - 1f);
		cars[0].SetSpeed(4f);
		cars[1].SetSpeed(8f);
		Run.Commands("wait 0.1");
		return cars;
	}

	[Fact]
	public void ASameLaneContactOnlySlowsTheFollower()
	{
		SpeedControll[] cars = Touching("VehicleUp1a", "VehicleUp1b", new Vector3(8.526993f, 0.456194f, 0f));
		Assert.False(WaitRandomSeconds.instance.gameOverBool);
		// A contact within one lane only brings the follower down to the leader's speed of 4 and
		// puts it in StopCollision.
		Assert.Equal(4f, cars[1].speed);
		Assert.Equal(VehicleUp1.VehState.StopCollision, cars[1].GetComponent<VehicleUp1>().currentVehState);
	}

	[Fact]
	public void AContactOutsideTheJunctionIsNoCrash()
	{
		Run.Start();
		Run.Round();
		Assert.True(Run.Until(() => Run.Find("VehicleUp1a").activeSelf && Run.Find("VehicleLefta").activeSelf, 30f));
		foreach (string name in new[] { "VehicleUp1a", "VehicleLefta" })
		{
			iTween.StopByName(name);
			Run.Get<DisableKinematic>(name).DisableKin();
			// Both cars are put on the same point far from the junction, so they overlap without
			// any crash being expected.
			Run.Find(name).transform.position = new Vector3(50f, 0.456194f, 2.955774f);
		}
		Run.Commands("wait 0.1");
		Assert.False(WaitRandomSeconds.instance.gameOverBool);
		Assert.Null(GameObject.Find("explosion(Clone)"));
	}
}

public class HighScoreTests
{
	[Fact]
	public void PassingTheSavedBestFlashesOnceAndTheRoundEndKeepsTheBest()
	{
		// The saved best starts at 2, so the high-score screen should show once the round's count
		// passes it.
		Run.Start(("HScore1", 2));
		Run.Round();
		Run.Commands("click lightUp", "click lightDown");
		Assert.True(Run.Until(() => Run.Find("HSScreen").activeSelf, 60f));
		Assert.True(Run.Find("Fireworks").activeSelf);
		Assert.NotNull(GameObject.Find("HScoreSfx(Clone)"));
		Assert.True(Run.Until(() => Run.GV.AmountCars >= 6, 60f));
		// Only one new-best line is logged, even though the count keeps rising past the old best
		// of 2 up to 6.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Run.Log, "new HS"));
		// Turning the lights back red, then pausing and going to the main menu ends the round; the
		// best is then expected to be saved.
		Run.Commands("click lightUp", "click lightDown", "click BPause", "click BMainMenu");
		Assert.True(PlayerPrefs.GetInt("HScore1") >= 6);
	}

	[Fact]
	public void ALowerRoundKeepsTheSavedBestAndDoesNotFlash()
	{
		Run.Start(("HScore1", 100));
		Run.Round();
		Run.Commands("click lightUp", "click lightDown");
		Assert.True(Run.Until(() => Run.GV.AmountCars >= 3, 60f));
		Run.Commands("click lightUp", "click lightDown", "click BPause", "click BMainMenu");
		// A round that reaches only about 3 cars leaves the seeded best of 100 untouched.
		Assert.Equal(100, PlayerPrefs.GetInt("HScore1"));
		Assert.DoesNotContain("new HS", Run.Log);
	}
}

public class RestartTests
{
	[Fact]
	public void TheGameOverColliderTakesThePlayerBackToTheMenuWithTheScoreReported()
	{
		Run.Start();
		Run.Round();
		Run.Commands("click lightUp", "click lightDown");
		Assert.True(Run.Until(() => Run.GV.AmountCars >= 2, 60f));
		Run.Commands("click lightLeft", "click lightRight");
		Assert.True(Run.Until(() => WaitRandomSeconds.instance.gameOverBool, 60f));
		// The score is read before the collider click, because going back to the menu resets
		// AmountCars to 0, as checked below.
		int score = Run.GV.AmountCars + Run.GV.AmountTrams;
		Run.Commands("wait 3.6", "click GameOverCollider", "wait 0.1");
		Assert.Contains("Reported score successfully", Run.Log);
		Assert.True(PlayerPrefs.GetInt("HScore1") >= score);
		Assert.True(Run.Find("MainButtons").activeSelf);
		Assert.False(Run.Find("semaphors").activeSelf);
		Assert.False(Run.Find("GAMEOVER").activeSelf);
		Assert.False(Run.Find("GameOverCollider").activeSelf);
		Assert.Equal(0, Run.GV.AmountCars);
		Assert.DoesNotContain("abcdef", c => Run.Find("VehicleUp1" + c).activeSelf);
		Run.Commands("click BScore", "wait 0.1");
		// The leaderboard's first row holds the saved best, which shows the reported score reached
		// it.
		Assert.Equal("1 - " + PlayerPrefs.GetInt("HScore1"), Run.Get<TextMesh>("HS1").text);
		Assert.Equal(0, Scene.exceptions);
	}
}

public class LeaderboardTests
{
	[Fact]
	public void TheLeaderboardShowsTheReportedScoresHighestFirst()
	{
		Run.Start();
		GameCenter center = Run.Get<GameCenter>("GameCenter");
		// Three scores are reported out of order; the Social stub gives them back highest first.
		foreach (int score in new[] { 20, 30, 10 }) center.ReportScore(score);
		Run.Commands("wait 0.1", "click BScore");
		// The main buttons slide to x 100 while the board shows, and back to 0 on BHSback.
		Assert.Equal(100f, Run.Find("MainButtons").transform.localPosition.x);
		Run.Commands("wait 0.1");
		// Only three scores exist, so the fourth row stays empty.
		Assert.Equal(new[] { "1 - 30", "2 - 20", "3 - 10", "" }, new[] { "HS1", "HS2", "HS3", "HS4" }.Select(h => Run.Get<TextMesh>(h).text));
		Run.Commands("click BHSback");
		Assert.Equal(0f, Run.Find("MainButtons").transform.localPosition.x);
	}
}
