/*
 * Plays the level, menu and loading scenes through typed commands and clicks at screen pixels, and
 * checks the page flow: the loading delay, the pause menu's slide and delayed freeze, tutorial
 * hint steps, scoring and unlocking, routes through Loading, layout by screen width and the plus
 * button's refresh. Y reads an object's world height, which tells where a sliding button sits.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PageTests
{
	static float Y(string name)
	{
		return GameObject.Find(name).transform.position.y;
	}

	[Fact]
	public void Loading_ShowsForAboutSixAndAHalfSecondsThenLoadsTheNamedLevel()
	{
		// The level name is set before the load; the scene is still Loading at 5 s and is MenuPage
		// by 7.5 s, which brackets the delay.
		Loading.levelName = "MenuPage";
		Run("load Loading", "wait 5");
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("wait 2.5");
		Assert.Equal("MenuPage", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMenu_EscapeAndTheButtonsPauseResumeRetryAndGoHome()
	{
		// At 1.9 s the state is paused and the buttons sit at their shown heights, yet time still
		// runs; only by 2.1 s is the time scale 0, so the freeze comes about two seconds after
		// pausing.
		Run("load level2", "key Escape", "wait 1.9");
		Assert.Equal(PageState.PAUSED, GameManager.Instance.currentState);
		Assert.Equal(0.7f, Y("CloseBtn"), 3);
		Assert.Equal(0.2f, Y("RetryBtn"), 3);
		Assert.Equal(1f, Time.timeScale);
		Run("wait 0.2");
		Assert.Equal(0f, Time.timeScale);
		// The close button also closes a pause made with Escape.
		Run("click 580 570", "wait 1.1");
		Assert.Equal(PageState.INGAME, GameManager.Instance.currentState);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1.2f, Y("CloseBtn"), 3);
		// A pause closed within its 2 s doesn't freeze the game later; after Escape's resume the
		// pause button works.
		Run("key Escape", "wait 1", "key Escape", "wait 1.5");
		Assert.Equal(1f, Time.timeScale);
		Run("click 1160 690", "wait 1");
		Assert.Equal(PageState.PAUSED, GameManager.Instance.currentState);
		Run("click 580 570", "wait 1.5");
		Assert.Equal(1f, Time.timeScale);

		Run("click 1160 690", "wait 2.1");
		Assert.Equal(PageState.PAUSED, GameManager.Instance.currentState);
		Assert.Equal(0f, Time.timeScale);
		Run("click 580 570", "wait 1.1");
		Assert.Equal(PageState.INGAME, GameManager.Instance.currentState);
		Assert.Equal(1f, Time.timeScale);
		// When hidden, Retry sits half a unit below its shown 0.2, while Close sat half a unit
		// above its shown 0.7.
		Assert.Equal(-0.3f, Y("RetryBtn"), 3);

		// Retry at 390,170 reloads level2 and home at 710,170 loads MenuPage; both leave a frozen
		// game with the time scale back at 1.
		Run("click 1160 690", "wait 2.1", "click 390 170");
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Run("click 1160 690", "wait 2.1", "click 710 170");
		Assert.Equal("MenuPage", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Tutorial_EachHintMovesOnOnlyByATapOnItsOwnStepsArea()
	{
		// The pause button waits for the tutorial's end; so does a tap before the start page goes.
		Run("load level1", "click 1160 690", "wait 1.9", "click 1100 50");
		Assert.Equal(PageState.INGAME, GameManager.Instance.currentState);
		Assert.True(Tex("help_start_page").enabled);
		Run("wait 0.2");
		Assert.False(Tex("help_start_page").enabled);
		Assert.True(Tex("ingame_speed_control").enabled);
		// A tap at 70,50 lies outside the speed-control step's area and leaves that hint up; only
		// 1100,50 moves it on.
		Run("click 70 50");
		Assert.True(Tex("ingame_speed_control").enabled);
		Run("click 1100 50");
		Assert.False(Tex("ingame_speed_control").enabled);
		Assert.True(Tex("ingame_flight_take_up_down").enabled);
		// Of these three taps only 70,50 ends the take-up/down hint; 650,410 is ignored here but
		// ends the next hint.
		Run("click 650 410", "click 900 410", "click 70 50");
		Assert.False(Tex("ingame_flight_take_up_down").enabled);
		Assert.True(Tex("ingame_rotate_tilt_flight").enabled);
		Run("click 650 410");
		Assert.False(Tex("ingame_rotate_tilt_flight").enabled);
		Assert.True(Tex("ingame_collect_all_stars").enabled);
		Run("wait 1.1", "click 900 140");
		Assert.False(Tex("ingame_collect_all_stars").enabled);
	}

	[Fact]
	public void LevelComplete_AddsTheTimeBonusAndUnlocksTheNextLevelButNeverLocksOne()
	{
		// Unlocked levels start at 0 so that completing level2 can be seen to raise them to 3;
		// completing level1 afterward sets currentLevel to 2 but leaves 3 unlocked. The expected
		// total is the stored total plus the 150 bonus.
		int total = PlayerPrefs.GetInt(GameEnums.Totalscore) + 150;
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 0);
		Run("load level2", "complete 40 15");
		Assert.Equal(total, PlayerPrefs.GetInt(GameEnums.Totalscore));
		Assert.Equal("$ " + total, Text("coins"));
		Assert.Equal("" + total, Text("totalScoreTxt"));
		Assert.Equal("150", Text("timeBonusTxt"));
		Assert.Equal(3, MenuPage.currentLevel);
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.Null(OBMENOAdsManager.Instance.lastRequest);
		// The level-complete ad is requested only after about a second.
		Run("wait 1.1");
		Assert.Equal("ShowAd LEVEL_COMPLETE", OBMENOAdsManager.Instance.lastRequest);
		Run("load level1", "complete 10 0");
		Assert.Equal(2, MenuPage.currentLevel);
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
	}

	[Fact]
	public void LevelComplete_BackNextAndHomeGoThroughLoadingToTheMenu()
	{
		Run("load level2", "complete 40 15", "click 1100 690");
		Assert.Equal("Share", OBMENOAdsManager.Instance.lastRequest);
		Run("key Escape");
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("wait 7");
		Assert.Equal("MenuPage", Application.loadedLevelName);

		// Both values are cleared first so that the next button at 900,170 can be seen to set
		// them.
		MenuPage.fromlvlpage = false;
		Loading.levelName = "";
		Run("complete 40 15", "click 900 170");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("MenuPage", Loading.levelName);
		Assert.Equal(PageState.LEVEL_SELECTION, GameManager.Instance.currentState);
		Assert.True(MenuPage.fromlvlpage);

		Loading.levelName = "";
		Run("complete 40 15", "click 260 170");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("MenuPage", Loading.levelName);
		Assert.Equal(0, MenuPage.lvlscore);
	}

	[Fact]
	public void LevelFailed_KeepsTheLevelsScoreRetriesTheLevelAndLeavesForUpgrade()
	{
		// Failing replaces the stored 500 with the level's 25 instead of adding to it; retry at
		// 580,170 returns to level4 after the loading delay.
		PlayerPrefs.SetInt(GameEnums.Totalscore, 500);
		Run("load level4", "fail 25");
		Assert.Equal(25, PlayerPrefs.GetInt(GameEnums.Totalscore));
		Assert.Equal("25", Text("totalScoreTxt"));
		Run("click 580 170", "wait 7");
		Assert.Equal("level4", Application.loadedLevelName);
		Run("fail 25", "key Escape");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(PageState.UPGRADE, GameManager.Instance.currentState);
	}

	[Fact]
	public void PageLayout_ScalesButtonsByScreenWidthAndStretchesBackgrounds()
	{
		// At 1920 pixels wide a button is 192 by 96 and backgrounds fill 1920 by 800; the width
		// goes back to 1280 in finally, so later tests keep that width even if a check fails.
		Rect button = new Rect(0f, 0f, 192f, 96f);
		Rect screen = new Rect(0f, 0f, 1920f, 800f);
		Screen.width = 1920;
		try
		{
			Run("load level3");
			Assert.Equal(button, Tex("PausePageBtn").pixelInset);
			Run("complete 0 0");
			Assert.Equal(button, Tex("NextBtn").pixelInset);
			Assert.Equal(screen, Tex("LevelCompletePage").pixelInset);
			Run("fail 0");
			Assert.Equal(button, Tex("RetryBtn").pixelInset);
			Assert.Equal(screen, Tex("lvlFailPage").pixelInset);
			Run("load Loading");
			Assert.Equal(button, Tex("LoadingText").pixelInset);
			Assert.Equal(screen, Tex("LoadingBG").pixelInset);
		}
		finally
		{
			Screen.width = 1280;
		}
	}

	[Fact]
	public void PlusButton_TheMenuShowsItAndItRefreshesOnResumeOnlyWhileShown()
	{
		Run("load MenuPage");
		AN_PlusButton plus = AN_PlusButton.current;
		Assert.Equal("https://market.android.com/details?id=" + AdIDs.GamePackageName, plus.url);
		Assert.Equal(GoogleGravity.CENTER | GoogleGravity.RIGHT, plus.gravity);
		Assert.True(plus.isShown);
		// One pause and resume refreshes the shown button once; after it is hidden, another pair
		// leaves the count at 1.
		Run("pause", "resume");
		Assert.Equal(1, plus.refreshes);
		GPlus.Instance.Hide();
		Run("pause", "resume");
		Assert.Equal(1, plus.refreshes);
	}
}
