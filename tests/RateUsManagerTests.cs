/*
 * Exercises the rating screen on the same scene RateUsScene builds for the console host. Each test
 * starts from empty PlayerPrefs, no manager instance and a fresh captured console. It builds and
 * starts a screen, drives star and button clicks, then checks which panels are active, the star
 * sprites, the message text, the diamond balance and the OpenURL and LoadScene lines the stub
 * engine prints.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

//one class, so the tests run one at a time over the engine's static state
public class RateUsManagerTests
{
	/// <summary>
	/// Collects standard output, where the stub's Application and SceneManager print, so tests can
	/// search it.
	/// </summary>
	private StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance per test, so this reset runs before each one.
	/// </summary>
	public RateUsManagerTests()
	{
		PlayerPrefs.DeleteAll();
		// PlayerPrefs and the instance are static and would otherwise carry one test's rating into
		// the next.
		RateUsManager.instance = null;
		Console.SetOut(output);
	}

	/// <summary>
	/// The inspector fields are set first, then Awake and Start are sent, in the same order the
	/// console host uses.
	/// </summary>
	private static RateUsManager StartScreen(int levelsToShowRateUs = 0, bool clearPlayerPrefs = false)
	{
		RateUsManager manager = RateUsScene.Build();
		manager.NumberOfLevelPlayedToShowRateUs = levelsToShowRateUs;
		manager.clearPlayerPrefs = clearPlayerPrefs;
		manager.ANDROIDURL = "store-url";
		manager.sceneToLoad = "NextScene";
		manager.SendMessage("Awake");
		manager.SendMessage("Start");
		return manager;
	}

	/// <summary>
	/// Selects the star named by the string, registers the click and submits.
	/// </summary>
	private static void Rate(RateUsManager manager, string stars)
	{
		RateUsScene.Click(stars);
		manager.StarClicked();
		manager.OKRateNowButtonClicked();
	}

	[Fact]
	public void PromptShowsOnceTheLevelCountPassesAndNeverAfterRating()
	{
		RateUsManager manager = StartScreen(2);
		Assert.False(manager.mainPanel.activeSelf);
		manager.CheckIfPromptRateDialogue();
		Assert.False(manager.ratePanel.activeSelf);
		manager.CheckIfPromptRateDialogue();
		Assert.True(manager.mainPanel.activeSelf && manager.ratePanel.activeSelf);

		Rate(manager, "2");
		manager.CheckIfPromptRateDialogue();
		Assert.False(manager.mainPanel.activeSelf || manager.ratePanel.activeSelf);

		// Clearing only the instance mimics a relaunch: PlayerPrefs keep the rating, so no prompt
		// shows even at level count 0, unless clearPlayerPrefs is set.
		RateUsManager.instance = null;
		Assert.False(StartScreen().mainPanel.activeSelf);
		RateUsManager.instance = null;
		Assert.True(StartScreen(clearPlayerPrefs: true).mainPanel.activeSelf);
	}

	[Fact]
	public void StarClickShowsThatManyGoldStarsAndIgnoresOtherObjects()
	{
		RateUsManager manager = StartScreen();
		RateUsScene.Click("3");
		manager.StarClicked();
		Assert.Equal("***..", RateUsScene.Stars(manager));

		// An object outside the star list is selected, so the stars must stay as they were.
		EventSystem.current.currentSelectedGameObject = new GameObject("Submit");
		manager.StarClicked();
		Assert.Equal("***..", RateUsScene.Stars(manager));
	}

	[Fact]
	public void SubmitAsksForStarsThenThanksLowRatingsWithoutReward()
	{
		RateUsManager manager = StartScreen();
		manager.OKRateNowButtonClicked();
		Assert.Equal("PLEASE SELECT NUMBER OF STARS FIRST", manager.pleaseRateText.text);

		Rate(manager, "3");
		Assert.False(manager.ratePanel.activeSelf);
		Assert.True(manager.thanksPanel.activeSelf);
		Assert.Equal(0, manager.getRemainingDiamonds());
		manager.CheckIfPromptRateDialogue();
		Assert.False(manager.mainPanel.activeSelf);
	}

	[Fact]
	public void HighRatingOpensTheStoreRewardsAndLoadsTheNextScene()
	{
		RateUsManager manager = StartScreen();
		Rate(manager, "4");
		Assert.Contains("OpenURL store-url", output.ToString());
		Assert.Contains("LoadScene NextScene", output.ToString());
		Assert.False(manager.mainPanel.activeSelf || manager.ratePanel.activeSelf || manager.thanksPanel.activeSelf);
		Assert.Equal(500, manager.getRemainingDiamonds());
		// A second submit adds another 500, taking 500 to 1000.
		manager.OKRateNowButtonClicked();
		Assert.Equal(1000, manager.getRemainingDiamonds());
		manager.CheckIfPromptRateDialogue();
		Assert.False(manager.mainPanel.activeSelf);
	}

	[Fact]
	public void ThanksOkHidesThePanelsAndLoadsTheNextScene()
	{
		RateUsManager manager = StartScreen();
		Rate(manager, "1");
		manager.OkButtonOnThankyou();
		Assert.False(manager.mainPanel.activeSelf || manager.thanksPanel.activeSelf);
		Assert.Contains("LoadScene NextScene", output.ToString());
	}

	[Fact]
	public void SecondManagerDestroysItselfAndTheFirstStays()
	{
		RateUsManager first = StartScreen();
		// Awake runs while the first manager still holds the instance.
		RateUsManager second = new GameObject("Second").AddComponent<RateUsManager>();
		second.SendMessage("Awake");
		Assert.False(second.gameObject.activeSelf);
		Assert.Same(first, RateUsManager.instance);
	}
}
