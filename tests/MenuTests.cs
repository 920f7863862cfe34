/*
 * Each fact starts the menu scene, drives it with the same "object method [value]" messages a
 * touch would send, and then checks which page is active, what the lists show and which level is
 * loaded. Start sets the saved prefs before the scene starts, and Press adds one frame after the
 * press so its effects have run before the asserts. Stage and Slot look up components by object
 * name through GameObject.Find, which sees only objects active in the hierarchy. As a result, a
 * lookup only works while the page holding that object is open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu and play scenes as the example host builds them, driven by the messages a touch sends.
/// </summary>
public class MenuTests : Scene
{
	/// <summary>
	/// Prefs runs first so the saved values already exist when the menu scene starts up.
	/// </summary>
	static void Start(string prefs)
	{
		Prefs(prefs);
		MenuScene.Start();
	}

	/// <summary>
	/// The frame after the press lets anything the press sets off for the next frame finish before
	/// the caller asserts.
	/// </summary>
	static void Press(string button)
	{
		MenuScene.Send(button + " OnPress true");
		Frames(1);
	}

	/// <summary>
	/// Find returns null for a missing or hidden stage row, so this throws a NullReferenceException
	/// instead of returning null. Absence is therefore checked with GameObject.Find directly.
	/// </summary>
	static StageBtnClick Stage(string name)
	{
		return GameObject.Find(name).GetComponent<StageBtnClick>();
	}

	static GarageSelect Slot(int carIndex)
	{
		return GameObject.Find("Slot" + carIndex).GetComponent<GarageSelect>();
	}

	/// <summary>
	/// The mode must match, and exactly one page may be active: the one at the mode's index. The
	/// pages list must therefore be ordered as the GUIMode values.
	/// </summary>
	static void AssertPage(MainGUI.GUIMode mode)
	{
		Assert.Equal(mode, MainGUI.instance.mode);
		Assert.Equal(new[] { MainGUI.instance.pages[(int)mode] }, MainGUI.instance.pages.Where(p => p.activeSelf));
	}

	[Fact]
	public void TouchesWalkTheMenuPages()
	{
		Start("");
		AssertPage(MainGUI.GUIMode.MAIN_MENU);
		// A start with no prefs at all shows the banner ad.
		Assert.True(AdMobAndroid.bannerShown);
		// AddComponent enables the button at once because its new object is active. The frame then
		// lets its first update run before it is clicked.
		URLButton share = new GameObject("Share").AddComponent<URLButton>();
		share.url = "http://share.example/game";
		Frames(1);
		Press("05_MoreBtn");
		MenuScene.Send("06_Rate OnClick");
		share.SendMessage("OnClick");
		// The URLs appear in click order: the more-games press, the rate click, then the share
		// click.
		Assert.Equal(new[] { "http://more.example/games", "http://rate.example/game", "http://share.example/game" }, Application.openedURLs);

		// The main background opens the theme page. From there the walk goes to the stage list,
		// then the garage, back through the theme to the hot page, and back twice to the main
		// menu.
		Press("01_MainBG");
		AssertPage(MainGUI.GUIMode.THEME);
		MenuScene.Send("Theme ClickStage");
		Press("13_StageTopGarage");
		AssertPage(MainGUI.GUIMode.GARAGE);
		MenuScene.Send("Garage ShowTheme");
		MenuScene.Send("Theme ClickHot");
		AssertPage(MainGUI.GUIMode.HOT);
		Press("10_StageMenuBack");
		MenuScene.Send("Theme Back");
		AssertPage(MainGUI.GUIMode.MAIN_MENU);
	}

	[Fact]
	public void StageListShowsRecordsLocksPastTheNextStageAndLoadsAnOpenStage()
	{
		// With stage 2 cleared, stage 3 is open, 4 is locked and 5 is marked as coming soon. Stage
		// 1's record of award 3 and lap time 6130 is expected to read "3" and "01:01:30".
		Start("NORMAL Clear Stage=2;NORMAL Award 1=3;NORMAL Lap Time 1=6130");
		Press("01_MainBG");
		MenuScene.Send("Theme ClickStage");
		Assert.Equal("3", Stage("1").lbAward.text);
		Assert.Equal("01:01:30", Stage("1").lbLapTime.text);
		Assert.False(Stage("3").lockObject.activeSelf);
		Assert.True(Stage("4").lockObject.activeSelf);
		Assert.True(Stage("5").commingSoonObject.activeSelf);

		// Clicks on the locked stage 4 and the coming-soon stage 5 leave the loaded level at Main.
		// Only the open stage 3 loads Stage3 and sets currStage to 3.
		MenuScene.Send("4 OnClick");
		MenuScene.Send("5 OnClick");
		Assert.Equal("Main", Application.loadedLevelName);
		MenuScene.Send("3 OnClick");
		Assert.Equal("Stage3", Application.loadedLevelName);
		Assert.Equal(3, GameController.currStage);
	}

	[Fact]
	public void PracticeListLeavesOutTheLastSceneAndIsBuiltOnce()
	{
		// Only the PRACTICE key feeds this list, so stage 1 shows award 1 even though its NORMAL
		// award is 3.
		Start("PRACTICE Award 1=1;NORMAL Award 1=3");
		Press("01_MainBG");
		MenuScene.Send("Theme ClickPractice");
		Assert.Equal("1", Stage("1").lbAward.text);
		// Leaving and reopening the page must not add rows again, so the grid still holds three
		// children and no row named 4 exists.
		Press("10_StageMenuBack");
		MenuScene.Send("Theme ClickPractice");
		Assert.Equal(3, GameObject.Find("Grid").transform.childCount);
		Assert.Null(GameObject.Find("4"));
		// Stage 3 is expected to be open here even though no practice stage has been cleared.
		Assert.False(Stage("3").lockObject.activeSelf);
		MenuScene.Send("3 OnClick");
		Assert.Equal("Practice3", Application.loadedLevelName);
	}

	[Fact]
	public void GarageShowsOwnedCarsBuyStateAndKeepsTheSelection()
	{
		// The trophy label reads 5, which is the NORMAL award 3 plus the PRACTICE award 2. The
		// coin label shows the saved 3000.
		Start("GameCoin=3000;Car 1=1;NORMAL Award 1=3;PRACTICE Award 2=2");
		// The flag is set beforehand so the asserts can see that opening the garage clears it.
		GarageGUI.bShowGarageInfo = true;
		Press("01_MainBG");
		MenuScene.Send("Theme ClickStage");
		Press("13_StageTopGarage");
		Assert.Equal("3000", Text("Coin"));
		Assert.Equal("5", Text("Trophy"));
		Assert.True(GameObject.Find("CarBuyPopup"));
		Assert.False(GarageGUI.bShowGarageInfo);
		Assert.Equal("Roadster", Slot(2).m_ulbCarName.text);
		Assert.Equal(0.8f, Slot(2).m_uspSpeed.fillAmount, 3);

		// Owned car 1 shows neither lock nor buy button. Car 2 is locked with the red buy sprite,
		// car 3 has the grey one, and slot 0 starts as the selection.
		Assert.False(Slot(1).m_uspLock.gameObject.activeSelf);
		Assert.False(Slot(1).m_uspBuy.gameObject.activeSelf);
		Assert.True(Slot(2).m_uspLock.gameObject.activeSelf);
		Assert.Equal("bttn_BuyRed_001", Slot(2).m_uspBuy.spriteName);
		Assert.Equal("bttn_BuyGrey_001", Slot(3).m_uspBuy.spriteName);
		Assert.True(Slot(0).m_uspSelect.gameObject.activeSelf);

		// The click on owned slot 1 saves SelectedCar 1 and moves the marker there. The later
		// click on slot 3 changes neither the saved value nor the marker.
		MenuScene.Send("Slot1 OnClick");
		MenuScene.Send("Slot3 OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Assert.False(Slot(0).m_uspSelect.gameObject.activeSelf);
		Assert.True(Slot(1).m_uspSelect.gameObject.activeSelf);
		Assert.False(Slot(3).m_uspSelect.gameObject.activeSelf);
	}

	[Fact]
	public void InGameButtonsPauseZoomAndMoveBetweenStages()
	{
		Start("");
		Press("01_MainBG");
		MenuScene.Send("Theme ClickStage");
		// Clicking stage 1 loads it, and the frame lets the play scene set up before its camera is
		// read.
		MenuScene.Send("1 OnClick");
		Frames(1);
		SmoothFollow camera = MainGUI.instance.followCamera;
		// Ten frames after the zoom press, the follow distance is 10.
		Press("23_GamePlayCameraZoom");
		Frames(10);
		Assert.Equal(10f, camera.distance);

		// Pause sets timeScale to 0 and shows GamePause. Play restores 1, and Find can no longer
		// see GamePause because it skips inactive and destroyed objects.
		Press("29_GamePlayPause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameObject.Find("GamePause"));
		Press("38_GamePausePlay");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameObject.Find("GamePause"));

		// The angle is set to 70 by hand so the default button has something to undo. Forty frames
		// bring distance back to 20 and the angle to 45 within 0.1.
		camera.angle = 70;
		Press("24_GamePlayCameraDefult");
		Frames(40);
		Assert.Equal(20f, camera.distance);
		Assert.Equal(45f, camera.angle, 0.1f);

		Press("46_GameSuccessNext");
		Assert.Equal("Stage2", Application.loadedLevelName);
		Press("29_GamePlayPause");
		// The current MainGUI is kept so the retry can be shown to reload Stage2 with a new
		// instance. The retry also resets timeScale to 1 although the game was paused.
		MainGUI paused = MainGUI.instance;
		Press("39_GamePauseRetry");
		Assert.Equal("Stage2", Application.loadedLevelName);
		Assert.NotSame(paused, MainGUI.instance);
		Assert.Equal(1f, Time.timeScale);
		Press("47_GameSuccessMenu");
		AssertPage(MainGUI.GUIMode.MAIN_MENU);
	}

	[Fact]
	public void TimeAttackStartsAtStageOneAndItsRetryStartsOver()
	{
		// A null reply makes every request fail, as the missing-config fact shows with its 404.
		Serve(url => null);
		Start("");
		Press("01_MainBG");
		MenuScene.Send("Theme ClickTimeAttack");
		MenuScene.Send("TimeAttack ClickStart");
		Assert.Equal("TimeAttack1", Application.loadedLevelName);
		Frames(1);
		Assert.True(GameObject.Find("TimeAttackSuccess"));
		// currStage is moved to 2 by hand so the retry is seen to start over at 1 and reload
		// TimeAttack1.
		GameController.currStage = 2;
		MenuScene.Send("TimeAttackSuccess ClickRetry");
		Assert.Equal("TimeAttack1", Application.loadedLevelName);
		Assert.Equal(1, GameController.currStage);
	}
}
