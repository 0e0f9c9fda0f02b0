/*
 * Checks the garage and race behaviours by building each scene the way the example does and
 * asserting on active objects, texts, images, statics and console output. The helpers first write
 * the values that Awake and Start read: PlayerPrefs, Score.ScoreValue, BIKESelection.BIKEIndex,
 * Time.timeScale and the race statics. These are all static and outlive a test, which is why the
 * assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Sets the stored best and sound, the last score and the bike index before Load, then runs one
	/// frame so Update has acted.
	/// </summary>
	static Scene Garage(int best, int lastScore, int index = 0, int sound = 1)
	{
		PlayerPrefs.SetInt("Score", best);
		PlayerPrefs.SetInt("Sound", sound);
		Score.ScoreValue = lastScore;
		BIKESelection.BIKEIndex = index;
		var scene = Scenes.Garage();
		scene.Load();
		scene.Frame();
		return scene;
	}

	/// <summary>
	/// Unlike Garage it runs no frame, so asserts made straight after see only what Load did.
	/// </summary>
	static Scene Race(int index, int sound = 1, float timeScale = 1f)
	{
		BIKESelection.BIKEIndex = index;
		PlayerPrefs.SetInt("Sound", sound);
		Time.timeScale = timeScale;
		CarInstianate.onoff = true;
		CameraShake.isShake = false;
		var scene = Scenes.Race();
		scene.Load();
		return scene;
	}

	/// <summary>
	/// Names join in add order, the order Scenes.Garage and Scenes.Race use.
	/// </summary>
	static string Active(Scene scene)
	{
		return string.Join(",", scene.objects.Where(o => o.activeSelf).Select(o => o.name));
	}

	[Fact]
	public void OpeningTheGarageSetsSoundAndKeepsTheBestScore()
	{
		// A best of 3000 against a last score of 2500 should stay " 3000", while 3500 beats 3000
		// and should show; sound 0 should pause audio.
		var scene = Garage(3000, 2500, sound: 0);
		Assert.True(AudioListener.pause);
		Assert.Equal(" 3000", scene["HighScore"].GetComponent<Text>().text);

		scene = Garage(3000, 3500);
		Assert.False(AudioListener.pause);
		Assert.Equal(" 3500", scene["HighScore"].GetComponent<Text>().text);
	}

	[Fact]
	public void BrowsingWrapsAtBothEndsAndShowsOneBike()
	{
		var scene = Garage(5000, 0);
		var garage = scene.Find<BIKESelection>();
		// From index 0, previous wraps to the third bike, and two nexts go from 2 to 0 to 1.
		garage.showPreviousBIKE();
		scene.Frame();
		Assert.Equal("Garage,Bike3Mesh,Info3,Image3,StartButton,HighScore", Active(scene));

		garage.showNextBIKE();
		garage.showNextBIKE();
		scene.Frame();
		Assert.Equal("Garage,Bike2Mesh,Info2,Image2,StartButton,HighScore", Active(scene));

		// A return to the garage shows the stored bike's mesh.
		Assert.Equal("Garage,Bike2Mesh,Info2,Image2,StartButton,HighScore", Active(Garage(5000, 0, 1)));
	}

	/// <summary>
	/// Bike 1 is expected to unlock at a best of 3000 and bike 2 at 5000, with one below each as
	/// the locked case.
	/// </summary>
	[Theory]
	[InlineData(0, 0, true)]
	[InlineData(1, 2999, false)]
	[InlineData(1, 3000, true)]
	[InlineData(2, 4999, false)]
	[InlineData(2, 5000, true)]
	public void LockedBikesShowTheLockedButtonBelowTheirScore(int index, int best, bool unlocked)
	{
		var scene = Garage(best, 0, index);
		Assert.Equal(unlocked, scene["StartButton"].activeSelf);
		Assert.Equal(!unlocked, scene["LockedButton"].activeSelf);
	}

	[Fact]
	public void PlayAndBackLoadTheirLevels()
	{
		var garage = Garage(0, 0).Find<BIKESelection>();
		garage.PalyButton();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		garage.BackButton();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void RaceStartShowsTheChosenBikeAndPlaysAudioOnlyWithSoundAndTime()
	{
		// Index 2 should show only Bike3 and Camera3 of the three bikes and cameras.
		var scene = Race(2);
		Assert.Equal("Race,Bike3,Camera3,PauseButton,GasPedal,BrakePedal,ScoreText", Active(scene));
		Assert.False(CarInstianate.onoff);
		Assert.False(AudioListener.pause);

		Race(0, sound: 0);
		Assert.True(AudioListener.pause);
		// A time scale of 0 is expected to pause audio even with sound on.
		Race(0, timeScale: 0f);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void PauseButtonAndEscapeBothToggleThePause()
	{
		var scene = Race(0);
		var gas = scene["GasPedal"].GetComponent<Image>();
		var brake = scene["BrakePedal"].GetComponent<Image>();
		var score = scene["ScoreText"].GetComponent<Text>();
		// Captures the console to read what AdsManager prints while pausing and resuming.
		var ads = new StringWriter();
		Console.SetOut(ads);

		scene.Find<CarInstianate>().EscapeButton();
		scene.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(gas.enabled || brake.enabled);
		Assert.Equal(0f, gas.color.a + brake.color.a + score.color.a);
		Assert.Equal("Race,Bike1,Camera1,PausePanel,GasPedal,BrakePedal,ScoreText", Active(scene));
		Assert.Equal("ads: show banner\nads: show interstitial\n", ads.ToString());

		// Escape unpauses within its frame, and one more empty frame runs before the checks.
		scene.Frame(KeyCode.Escape);
		scene.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(gas.enabled && brake.enabled && score.color.a > 0);
		Assert.Equal("Race,Bike1,Camera1,PauseButton,GasPedal,BrakePedal,ScoreText", Active(scene));
		Assert.EndsWith("ads: hide banner\n", ads.ToString());

		// A later Escape pauses again, so the key toggles like the button.
		scene.Frame(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CrashShakeStaysWithinAmountThenRestsAndStopsTime()
	{
		var scene = Race(0);
		var shake = scene["Camera1"].GetComponent<CameraShake>();
		var camera = scene["Camera1"].GetComponent<Transform>();
		var rest = camera.localPosition;
		shake.decreaseFactor = 2f;
		CameraShake.isShake = true;

		// 0.25 s of shake running down by 0.1 s x 2 a frame lasts two frames.
		for (int frame = 0; frame < 2; frame++)
		{
			scene.Frame();
			var offset = camera.localPosition + rest * -1f;
			// Each shaking frame the camera should be off its rest point, by at most shakeAmount.
			Assert.InRange(Math.Sqrt(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z), 1e-6, shake.shakeAmount);
			Assert.True(CameraShake.isShake);
			Assert.Equal(1f, Time.timeScale);
		}

		scene.Frame();
		// ToString compares at two decimals, so tiny float differences don't fail the check.
		Assert.Equal(rest.ToString(), camera.localPosition.ToString());
		Assert.False(CameraShake.isShake);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EveryAnimationStatePlaysAtAnimatSpeed()
	{
		// Bike2 is index 1 with animat speed 1.2, which both of its clips should take after one
		// frame.
		var scene = Race(1);
		scene.Frame();
		var speeds = scene["Bike2"].GetComponent<Animation>().Cast<AnimationState>().Select(s => s.speed);
		Assert.Equal(new[] { 1.2f, 1.2f }, speeds);
	}
}
