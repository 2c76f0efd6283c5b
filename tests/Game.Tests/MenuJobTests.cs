/*
 * Checks the menus and the small features reached from them: pausing, weather and sound settings,
 * and the links for points, feedback and quitting. It also checks flyovers and the speed keys.
 * Each test begins with Run.Start, and with Run.Round where play is needed. Run.Commands returns
 * what the game printed, and the tests search that output for ad, URL and alert lines. The result
 * of Session.Command after an alert answer is taken as whether the session goes on.
 */
using System;
using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void PauseStopsTimeAndSoundResumeRestoresThemMainMenuEndsTheRound()
	{
		Run.Start();
		Run.Round();
		AudioSource music = Run.Find("Main Camera").audio;
		string said = Run.Commands("click BPause");
		Assert.Contains("RevMob: full-screen ad", said);
		// Pausing sets the time scale to 0, and the unchanged car z after two seconds confirms it.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.True(Run.Find("PauseButtons").activeSelf);
		Assert.False(Run.Find("BPause").activeSelf);
		Assert.False(Run.Find("ZoomSwipeControll").activeSelf);
		Vector3 car = Run.Find("VehicleUp1a").transform.position;
		Run.Commands("wait 2");
		Assert.Equal(car.z, Run.Find("VehicleUp1a").transform.position.z);
		Run.Commands("click BResume", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.True(Run.Find("BPause").activeSelf);
		Assert.False(Run.Find("PauseButtons").activeSelf);
		// After a second of play, the car has moved on.
		Assert.NotEqual(car.z, Run.Find("VehicleUp1a").transform.position.z);
		Run.Commands("click BPause", "click BMainMenu");
		// Leaving for the main menu from pause puts time and music back.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.True(Run.Find("MainButtons").activeSelf);
		Assert.False(Run.Find("semaphors").activeSelf);
		Assert.Equal(0, Scene.exceptions);
	}
}

public class SettingsTests
{
	[Fact]
	public void SettingsSlideInAndBackWithTheMainButtons()
	{
		Run.Start();
		Run.Commands("click BSettings");
		Assert.False(Run.Find("MainButtons").activeSelf);
		// The settings panel shows at x 0 and is parked at -100 when closed.
		Assert.Equal(0f, Run.Find("SettingsButtons").transform.localPosition.x);
		Run.Commands("click Bback");
		Assert.True(Run.Find("MainButtons").activeSelf);
		Assert.Equal(-100f, Run.Find("SettingsButtons").transform.localPosition.x);
	}

	[Fact]
	public void EachWeatherButtonSetsRainAndSnowAndIsTheOnlyYellowOne()
	{
		Run.Start();
		Run.Commands("click BSettings");
		foreach ((string button, bool rain, bool snow) in new[] { ("BRain", true, false), ("BSnow", false, true), ("BSun", false, false) })
		{
			Run.Commands("click " + button);
			Assert.Equal(rain, Run.Find("rain").activeSelf);
			Assert.Equal(snow, Run.Find("snow").activeSelf);
			foreach (string b in new[] { "BRain", "BSnow", "BSun" })
			{
				// The chosen button turns yellow, checked through its blue channel against that of
				// Color.yellow, while the others keep a blue of 1.
				Assert.Equal(b == button ? Color.yellow.b : 1f, Run.Find(b).renderer.material.color.b);
			}
		}
	}

	[Fact]
	public void SoundOffStopsTheMusicIsKeptForTheNextStartAndSkipsTheEffects()
	{
		Run.Start();
		AudioSource music = Run.Find("Main Camera").audio;
		// BSoundOn is the button shown while sound is on, so clicking it turns sound off and swaps
		// in BSoundOff.
		Run.Commands("click BSettings", "click BSoundOn");
		Assert.False(music.isPlaying);
		Assert.True(Run.Find("BSoundOff").activeSelf && !Run.Find("BSoundOn").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TrSoundOff"));
		Run.Commands("click BSoundOff");
		Assert.True(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("TrSoundOff"));
		Run.Commands("click BSoundOn", "click Bback");
		// The restart reads TrSoundOff back, so the music stays off and BSoundOff still shows.
		Run.Restart();
		Assert.False(Run.Find("Main Camera").audio.isPlaying);
		Assert.True(Run.Find("BSoundOff").activeSelf);
		Run.Round();
		bool horn = false;
		// The or-assignment keeps a sighting from any frame and ends the wait early; with sound
		// off, no horn should appear within 40 seconds.
		Run.Until(() => horn |= GameObject.Find("Horn(Clone)") != null || GameObject.Find("Horn2(Clone)") != null, 40f);
		Assert.False(horn);
		// The third queued car reaching its slot shows that the lane filled up during that time.
		Assert.True(Run.Get<VehicleUp1>("VehicleUp1c").currentVehState == VehicleUp1.VehState.OnRedLightStopped3rd);
	}
}

public class LinkTests
{
	[Fact]
	public void TheFacebookPageGivesFiveHundredPointsOnceAndShowsTheStoredTotal()
	{
		Run.Start(("GatheredPoints", 100));
		string said = Run.Commands("click BFace");
		// The seeded 100 points plus 500 give 600, and 500FBPoints records that the bonus was
		// given.
		Assert.Equal(600, PlayerPrefs.GetInt("GatheredPoints"));
		Assert.Equal(1, PlayerPrefs.GetInt("500FBPoints"));
		// The four digits run from the ones place up, so 600 reads as ones 0, tens 0, hundreds 6
		// and thousands 0.
		Assert.Equal(new[] { "0", "0", "6", "0" }, Array.ConvertAll(new[] { "Digit0", "Digit1", "Digit2", "Digit3" }, d => Run.Find(d).renderer.material.name));
		Assert.Contains("OpenURL fb://page/", said);
		// A second click opens the page again but adds no points.
		said = Run.Commands("click BFace");
		Assert.Equal(600, PlayerPrefs.GetInt("GatheredPoints"));
		Assert.Contains("OpenURL fb://page/", said);
	}

	[Fact]
	public void FeedbackGoesToTheMailComposerWithDeviceAndSystem()
	{
		Run.Start();
		string said = Run.Commands("click BFeedback");
		string line = Array.Find(said.Split('\n'), l => l.StartsWith("OpenURL mailto:?body="));
		Assert.NotNull(line);
		// The body is URI-escaped, so the newline between device and system appears encoded.
		Assert.Contains(Uri.EscapeDataString("Device: " + iPhoneSettings.generation + "\niOS Version: " + SystemInfo.operatingSystem), line);
	}

	[Fact]
	public void QuitAsksFirst()
	{
		Run.Start();
		Assert.Contains("Alert: Quit | Are you sure you want to quit? | [Yes] [No]", Run.Commands("click BQuit"));
		// Answering No keeps the menu up and the session running, while answering Yes makes
		// Session.Command return false.
		Assert.True(Session.Command("answer No"));
		Assert.True(Run.Find("MainButtons").activeInHierarchy);
		Run.Commands("click BQuit");
		Assert.False(Session.Command("answer Yes"));
	}
}

public class FlyoverTests
{
	[Fact]
	public void APlaneOrHelicopterFliesAcrossFromAnEdgeAndIsHiddenAfterFifteenSeconds()
	{
		Run.Start();
		Run.Round();
		Run.Commands("key a");
		GameObject craft = Run.Find("Airplane").activeSelf ? Run.Find("Airplane") : Run.Find("Helicopter");
		Assert.True(craft.activeSelf);
		Vector3 start = craft.transform.position;
		// The craft begins 150 units out on the x or z axis.
		Assert.True(Math.Abs(start.x) == 150f || Math.Abs(start.z) == 150f);
		Run.Commands("wait 5");
		Assert.NotEqual(start.x + start.z, craft.transform.position.x + craft.transform.position.z);
		Run.Commands("wait 10.5");
		Assert.False(craft.activeSelf);
		Run.GV.AmountCars = 45;
		Assert.Contains("choose", Run.Commands("wait 0.1"));
	}
}

public class TimeKeyTests
{
	[Fact]
	public void KeyTwoRunsTheGameThreeTimesAsFastAndKeyOneBackToNormal()
	{
		Run.Start();
		Run.Round();
		Run.Commands("key 2");
		// Key 2 sets the time scale to 3, and key 1 sets it back to 1.
		Assert.Equal(3f, Time.timeScale);
		Run.Commands("key 1");
		Assert.Equal(1f, Time.timeScale);
	}
}
