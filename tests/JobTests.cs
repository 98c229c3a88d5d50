// One test a job, on the example's scenes; the stand-in is static, so they run one at a time in this class.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Example;
using static UnityEngine.GameObject;

public class JobTests
{
	public JobTests()
	{
		// xUnit builds a new instance for each test, so every test starts from a cleared engine
		// and fresh preferences.
		Engine.Reset();
		Setup();
	}

	[Fact]
	public void HudTimerRunsWithGameTimeAndStopsWhilePaused()
	{
		Engine.Load("cat1");
		Run(75.5f);
		// 75.5 s reads as minutes, seconds and hundredths.
		Assert.Equal("01:15:50", Find("t_time").guiText.text);
		Tap("b_pause");
		// Only the touch frame of the pause tap counts, 75.5 + 0.25 = 75.75; after that the paused
		// clock stands still.
		Run(1);
		Assert.Equal("01:15:75", Find("t_time").guiText.text);
	}

	[Fact]
	public void FinishShowsPanelSavesRankSetsStarsAndUnlocksNextLevel()
	{
		Engine.Load("cat1");
		Run(30);
		Find("hero").rigidbody.drag = 10;
		Run(Step);
		// b_nl at y 0.5 means end has moved to 0.
		Assert.Equal(0.5f, Find("b_nl").transform.position.y);
		Assert.Equal(0, Find("joy").guiTexture.color.a);
		// Finishing at about 30 s gives rank 3 and two full stars.
		Assert.Equal(3, PlayerPrefs.GetInt("cat1"));
		Assert.Equal(new[] { full, full, empty }, new[] { Find("star1").guiTexture.texture, Find("star2").guiTexture.texture, Find("star3").guiTexture.texture });
		Assert.Equal(1, PlayerPrefs.GetInt("cat2"));
	}

	[Fact]
	public void FinishNeverLowersARankNorOverwritesTheNextLevelsAndSlowLosesStarOne()
	{
		// A saved rank of 4 must survive a worse run, and cat2's saved 3 must not drop back to 1.
		PlayerPrefs.SetInt("cat1", 4);
		PlayerPrefs.SetInt("cat2", 3);
		Engine.Load("cat1");
		Run(50);
		Find("hero").rigidbody.drag = 10;
		Run(Step);
		Assert.Equal(4, PlayerPrefs.GetInt("cat1"));
		Assert.Equal(3, PlayerPrefs.GetInt("cat2"));
		Assert.Equal(full, Find("star1").guiTexture.texture);
		Engine.Load("cat1");
		// Past 61 seconds, star one is left empty.
		Run(61);
		Find("hero").rigidbody.drag = 10;
		Run(Step);
		Assert.Equal(empty, Find("star1").guiTexture.texture);
	}

	[Fact]
	public void FinishButtonsLoadOnlyAfterTheHeldTouchIsReleased()
	{
		Engine.Load("cat1");
		// (0.2, 0.5) is where b_nl appears once the panel shows; the touch is held through the
		// finish.
		Engine.Touch(new Vector3(0.2f, 0.5f));
		Find("hero").rigidbody.drag = 10;
		Run(1);
		Assert.Equal("cat1", Application.loadedLevelName);
		Engine.Release();
		Run(Step);
		Tap("b_nl");
		Assert.Equal("cat2", Application.loadedLevelName);
		Find("hero").rigidbody.drag = 10;
		Run(Step);
		Tap("b_sl");
		Assert.Equal("SelectLevel_1", Application.loadedLevelName);
		Engine.Load("cat1");
		// With bonus set, b_sl leads to bonus_lvls instead of the select page.
		Find("hud").GetComponent<guis>().bonus = true;
		Find("hero").rigidbody.drag = 10;
		Run(Step);
		Tap("b_sl");
		Assert.Equal("bonus_lvls", Application.loadedLevelName);
		Engine.Load("cat1");
		GameObject end = Find("end");
		Find("hero").rigidbody.drag = 10;
		Run(Step);
		Tap("b_rl");
		Assert.Equal("cat1", Application.loadedLevelName);
		// Restart reloads the scene, so end is a new object.
		Assert.NotSame(end, Find("end"));
	}

	[Fact]
	public void PauseResumeRestartMenuAndExit()
	{
		Engine.Load("cat1");
		Tap("b_pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.5f, Find("b_resume").transform.position.y);
		Tap("b_resume");
		Assert.Equal(1, Time.timeScale);
		// Resume returns the buttons off screen and the joystick to its 0.35 alpha.
		Assert.Equal(1, Find("end").transform.position.y);
		Assert.Equal(0.35f, Find("joy").guiTexture.color.a);
		GameObject end = Find("end");
		Tap("b_pause");
		Tap("b_restart");
		// Restart and menu must both restore the time scale that pause set to 0.
		Assert.Equal(1, Time.timeScale);
		Assert.NotSame(end, Find("end"));
		Tap("b_pause");
		Tap("b_menu");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("SelectLevel_1", Application.loadedLevelName);
		Engine.Load("cat1");
		Tap("b_pause");
		Tap("b_exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsShowFromThreeQuartersToOneAndThreeQuarterSecondsIntoTheFinish()
	{
		Engine.Load("cat1");
		Find("hero").rigidbody.drag = 10;
		// Four frames: the finish frame plus 0.75 s. The ads show at 1 s and are gone again by 2
		// s.
		Run(Step + 0.75f);
		Assert.Equal(-1, Find("ads").transform.position.y);
		Run(Step);
		Assert.Equal(1, Find("ads").transform.position.y);
		Run(1);
		Assert.Equal(-1, Find("ads").transform.position.y);
	}

	[Fact]
	public void LevelTapLoadsPrefixPlusNameAndCatOneTheIntroWithLoadPanelAndSound()
	{
		Engine.Load("SelectLevel_2");
		Run(0.5f);
		GameObject page = Find("page"), load = Find("load");
		Tap("2");
		// Page 2's prefix for plus the tapped name gives for2; the load panel moves on screen and
		// the page sound plays.
		Assert.Equal("for2", Application.loadedLevelName);
		Assert.Equal(0, load.transform.position.y);
		Assert.True(page.audio.isPlaying);
		// With sounds set to 1, the page stays silent.
		PlayerPrefs.SetInt("sounds", 1);
		Engine.Load("SelectLevel_1");
		Run(0.5f);
		page = Find("page");
		Tap("1");
		// Tapping cat's level 1 goes through the intro instead of straight to cat1.
		Assert.Equal("_cat_intro", Application.loadedLevelName);
		Assert.False(page.audio.isPlaying);
	}

	[Fact]
	public void PageIgnoresTapsInItsFirstHalfSecondAndTapsOnNothingOrOnText()
	{
		Engine.Load("SelectLevel_1");
		// This tap falls in the first half second, so it is ignored.
		Tap("2");
		Assert.Equal("SelectLevel_1", Application.loadedLevelName);
		// At (0, 0) with a 0.1 scale, this text covers the touch at (0, 0.05); (0.7, 0.7) hits
		// nothing.
		new GameObject("label").AddComponent<GUIText>().transform.localScale = new Vector3(0.1f, 0.1f);
		TextWriter stderr = Console.Error, errors = new StringWriter();
		Console.SetError(errors);
		Engine.Touch(new Vector3(0.7f, 0.7f));
		Run(Step);
		Engine.Touch(new Vector3(0, 0.05f));
		Run(Step);
		Engine.Release();
		Console.SetError(stderr);
		// Nothing may be logged to the error stream for either touch.
		Assert.Equal("", errors.ToString());
		Assert.Equal("SelectLevel_1", Application.loadedLevelName);
		// By now 1 s has passed, so the tap counts and page 1's prefix gives cat2.
		Tap("2");
		Assert.Equal("cat2", Application.loadedLevelName);
	}

	[Fact]
	public void BackLoadsMenuAndArrowsPageAroundBothWays()
	{
		Engine.Load("SelectLevel_1");
		// The arrows wrap from 3 to 1 and from 1 to 3; each new page needs its half second before
		// a tap.
		foreach (string page in new[] { "SelectLevel_2", "SelectLevel_3", "SelectLevel_1" }) {
			Run(0.5f);
			Tap("arrow_r");
			Assert.Equal(page, Application.loadedLevelName);
		}
		foreach (string page in new[] { "SelectLevel_3", "SelectLevel_2", "SelectLevel_1" }) {
			Run(0.5f);
			Tap("arrow_l");
			Assert.Equal(page, Application.loadedLevelName);
		}
		Run(0.5f);
		Tap("back");
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void IntroFadesInThenLoadsTheNextSceneInBuildOrder()
	{
		Engine.Load("_cat_intro");
		GUITexture blp = Find("blp").guiTexture;
		Run(1);
		// With the timer at 1, blp stays clear for the first second, reaches 0.3 alpha at 2 s, and
		// the next scene loads at 3 s.
		Assert.Equal(0, blp.color.a);
		Run(1);
		Assert.Equal(0.3, blp.color.a, 5);
		Assert.Equal("_cat_intro", Application.loadedLevelName);
		Run(1);
		Assert.Equal("cat1", Application.loadedLevelName);
	}

	[Fact]
	public void KeyBobsSnapsBackAndOnPickupRemovesItsBarriers()
	{
		Engine.Load("cat1");
		GameObject key = Find("key");
		Run(0.5f);
		// At speed 1, the key is at -0.5 after 0.5 s and snaps back to 0 by 2.25 s.
		Assert.Equal(-0.5f, key.transform.position.y);
		Run(1.75f);
		Assert.Equal(0, key.transform.position.y);
		Find("hero").transform.position = new Vector3(5, 0);
		Run(Step);
		Assert.Null(Find("key"));
		Assert.Null(Find("barrier"));
		Engine.Load("cat1");
		// Without destroy, only the key goes.
		Find("key").GetComponent<keys>().destroy = false;
		Find("hero").transform.position = new Vector3(5, 0);
		Run(Step);
		Assert.Null(Find("key"));
		Assert.NotNull(Find("barrier"));
	}

	[Fact]
	public void BonusPickupSavesLowersAndFadesTheImageAndStaysTaken()
	{
		Engine.Load("cat1");
		Find("hero").transform.position = new Vector3(10, 0);
		Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("bonus_cat1"));
		// image_b drops from 1.5 to 0.5 and fades to 0.8 alpha.
		Assert.Equal(0.5f, Find("image_b").transform.position.y);
		Assert.Equal(0.8, Find("image_b").guiTexture.color.a, 5);
		Engine.Load("cat1");
		Run(Step);
		// The saved pickup removes the bonus on the next load.
		Assert.Null(Find("bonus"));
	}

	[Fact]
	public void SawCyclesRightAndUpAndUpSnapsBackToItsStart()
	{
		Engine.Load("cat1");
		Run(0.75f);
		// The saw goes right to 20.75 at 0.75 s, then is at 19.25 by 2.25 s.
		Assert.Equal(20.75f, Find("saw").transform.position.x);
		Run(1.5f);
		Assert.Equal(19.25f, Find("saw").transform.position.x);
		Engine.Load("cat1");
		Find("saw").GetComponent<pila_run>().right = false;
		Find("saw").GetComponent<pila_run>().up = true;
		Run(0.75f);
		Assert.Equal(0.75f, Find("saw").transform.position.y);
		Run(1.5f);
		Assert.Equal(0, Find("saw").transform.position.y);
	}

	[Fact]
	public void PlatformGoesOutAndBackSnapsToResetXAndWaitsTheCascadeDelay()
	{
		Engine.Load("cat1");
		GameObject platform = Find("platform");
		Run(Step);
		// 0.1 a second: 30.025 after one step, 29.975 at 1 s, and back at ResetX at 1.25 s.
		Assert.Equal(30.025, platform.transform.position.x, 4);
		Run(0.75f);
		Assert.Equal(29.975, platform.transform.position.x, 4);
		Run(Step);
		Assert.Equal(30, platform.transform.position.x);
		Engine.Load("cat1");
		Find("platform").GetComponent<PlatformShuttle>().kaskad = true;
		Find("platform").GetComponent<PlatformShuttle>().CascadeDelay = 1;
		// With the cascade delay at 1, the platform holds still for its first second.
		Run(1);
		Assert.Equal(30, Find("platform").transform.position.x);
		Run(Step);
		Assert.Equal(30.025, Find("platform").transform.position.x, 4);
	}

	[Fact]
	public void CameraZoomsInThenOutThenResetsToTen()
	{
		Engine.Load("cat1");
		Run(0.75f);
		// At speed 1, the size shrinks from 10 to 9.25 by 0.75 s, is 10.5 at 2 s, and resets to 10
		// on the next step.
		Assert.Equal(9.25f, Camera.main.orthographicSize);
		Run(1.25f);
		Assert.Equal(10.5f, Camera.main.orthographicSize);
		Run(Step);
		Assert.Equal(10, Camera.main.orthographicSize);
	}

	[Fact]
	public void RockPutsTheFireOutAndOtherContactsDoNothing()
	{
		Engine.Load("cat1");
		GameObject fire = Find("fire");
		// Only the object tagged rock affects the fire.
		Engine.Contact(Find("hero"), fire);
		Assert.True(Find("part1").particleEmitter.emit);
		Assert.True(fire.collider.enabled);
		Engine.Contact(Find("rock"), fire);
		Assert.False(Find("part1").particleEmitter.emit);
		Assert.False(Find("part2").particleEmitter.emit);
		Assert.True(Find("part3").particleEmitter.emit);
		Assert.False(fire.collider.enabled);
		// The fire is removed 5 s after the rock contact, not before.
		Run(4.75f);
		Assert.NotNull(Find("fire"));
		Run(Step);
		Assert.Null(Find("fire"));
	}

	[Fact]
	public void SpeechShowsForTwoAndAHalfSecondsThenParksAndZeroesTheAngle()
	{
		Engine.Load("cat1");
		GameObject speaker = Find("speaker"), speech = Find("speech3");
		// An angle of 3 picks speech3, which shows for 2.5 s and is then parked at 999 with the
		// angle zeroed.
		speaker.transform.eulerAngles = new Vector3(0, 3, 0);
		Run(0.5f);
		Assert.Equal(0, speech.transform.position.y);
		Run(2);
		Assert.Equal(0, speech.transform.position.y);
		Run(Step);
		Assert.Equal(999, speech.transform.position.y);
		Assert.Equal(0, speaker.transform.eulerAngles.y);
	}

	[Fact]
	public void NinjaPlaysTheNamedClip()
	{
		Engine.Load("cat1");
		Find("ninja").GetComponent<ninja>().PlayAnimationClip("jump");
		Assert.True(Find("ninja").animation.IsPlaying("jump"));
	}

	[Fact]
	public void LowCpuModeOnTheMenuAndInALevel()
	{
		PlayerPrefs.SetInt("lowcpu", 1);
		PlayerPrefs.SetInt("sounds", 1);
		Engine.Load("main_menu");
		new GameObject("Dust Storm");
		new GameObject("Soap Bubbles");
		GameObject menu = new GameObject("graphics");
		menu.AddComponent<AudioSource>().Play();
		menu.AddComponent<graphics>();
		Run(Step);
		Assert.Null(Find("Dust Storm"));
		Assert.Null(Find("Soap Bubbles"));
		Assert.False(menu.audio.isPlaying);
		Engine.Load("cat1");
		// In low CPU mode, Cube is replaced by a clone of replace_wall at its position.
		new GameObject("Cube").transform.position = new Vector3(7, 1);
		new GameObject("Sparks");
		new GameObject("Smoke Trail");
		Run(Step);
		foreach (string gone in new[] { "hp_text", "Sparks", "Smoke Trail", "frazi", "Cube" }) Assert.Null(Find(gone));
		Assert.Equal(new Vector3(7, 1), Find("replace_wall(Clone)").transform.position);
		Assert.False(Find("graphics").audio.isPlaying);
		Engine.Load("cat1");
		Find("frazi").transform.localEulerAngles = new Vector3(49, 0);
		Run(Step);
		Assert.NotNull(Find("frazi"));
		// With low CPU off, hp_text still goes, frazi stays and the music keeps playing; graphics
		// is gone from its object after the first frame.
		PlayerPrefs.SetInt("lowcpu", 0);
		Engine.Load("cat1");
		Run(Step);
		Assert.Null(Find("hp_text"));
		Assert.NotNull(Find("frazi"));
		Assert.True(Find("graphics").audio.isPlaying);
		Assert.Null(Find("graphics").GetComponent<graphics>());
	}
}
