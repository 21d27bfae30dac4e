/*
 * Drives the example scene through each job of the game: the menu, choosing a finger, painting,
 * steps, stickers, decorations, finishing and the SDK calls. Each test starts from GameTest's
 * fresh scene, issues tap, drag, wait and send commands through Run, then checks objects by name,
 * the step counter, nail pixels or printed lines. Screen points map to nail pixels as column = x -
 * 300, row = 720 - y, so a drag from 310 640 to 410 640 covers columns 10 to 110 on row 80.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, through the example's scene.</summary>
public class JobTests : GameTest {

	[Fact]
	public void StartSetsUpTheSdkAndShowsTheMenuButtonsInTwoStages() {
		// The plugin setup is printed during the constructor's first frame, so Printed already
		// holds it here.
		Assert.Contains("DradetecSDKUnity.fInit(com.unity3d.player.UnityPlayer, [inter-sample-1], 60, [banner-sample-1], 1)", Printed());
		Assert.NotNull(Find("MenyBG"));
		Assert.Equal(-3.6f, Find("LeftAnchor").transform.position.x, 3);
		Assert.NotNull(Find("Play"));
		Assert.NotNull(Find("Rating"));
		Assert.Null(Find("Exit"));
		Assert.False(C_Variable.mc_this.m_activButton);
		// Half a second later the second stage has appeared and the buttons count as active.
		Run("wait 0.5");
		Assert.NotNull(Find("Dradetec"));
		Assert.NotNull(Find("Exit"));
		Assert.True(C_Variable.mc_this.m_activButton);
		// Reading the brush rotation twice, 0.2 seconds apart, shows that it keeps animating.
		float brush = Find("MenyBrush").transform.localRotation.z;
		Run("wait 0.2");
		Assert.NotEqual(brush, Find("MenyBrush").transform.localRotation.z);
	}

	[Fact]
	public void PlayHidesTheButtonsInReverseOrderStopsTheMenuAndPulsesTheHotspots() {
		// Waiting 0.6 seconds first lets every menu button arrive, since earlier taps are ignored.
		Run("wait 0.6", "tap 510 790", "wait 0.2");
		Assert.Null(Find("Exit"));
		Assert.NotNull(Find("Play"));
		Run("wait 0.4");
		Assert.Null(Find("Play"));
		Assert.Null(Find("MenyBG"));
		Assert.Equal(1, C_Variable.mc_this.m_idStepLevel);
		Run("wait 2");
		Assert.True(Find("ButtonFinger3").transform.localScale.x > 0);
	}

	[Fact]
	public void RatingAndDradetecOpenTheStorePages() {
		// AssertPrinted checks that each URL is contained in the output, not the order they appear
		// in.
		Run("wait 0.6", "tap 510 690", "tap 510 590");
		AssertPrinted("OpenURL market://details?id=com.example.nailart",
			"OpenURL market://search?q=pub:ExampleStudio");
	}

	[Fact]
	public void ExitShowsTheQuitDialogAndTheAnswerZeroQuits() {
		Run("wait 0.6", "tap 510 490");
		Assert.Contains("C_Popups.fShowDialog(Exit the game., Are you sure you want to quit ?, Go out, Continue)", Printed());
		Run("send PopUps f_OnResultPopUps 0");
		// The finish call is expected on the line just before the quit line.
		Assert.Contains("DradetecSDKUnity.fFinish()\nApplication.Quit", Printed());
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void BackgroundAndHandColourTintTheNextFinger() {
		// Both settings are made before any finger is chosen, and only show once ChooseFinger
		// raises one.
		Run("send BG f_SetBG 2", "send Hand f_ChoiseColorHand 1");
		Assert.Equal("bg2", Find("BG").GetComponent<SpriteRenderer>().sprite.name);
		ChooseFinger();
		Assert.Equal(0.4f, Find("FingerTail0").GetComponent<SpriteRenderer>().color.g, 3);
	}

	[Fact]
	public void ChoosingAFingerRaisesItAndStartsDrawingOnItsNail() {
		ChooseFinger(2);
		Assert.Contains("sound click_finger", Printed());
		// A scale of 0 on the finger hotspot shows that the hotspots are hidden once a finger is
		// chosen.
		Assert.Equal(0, Find("ButtonFinger0").transform.localScale.x);
		Assert.Equal(-1, Find("Finger2").transform.localPosition.y);
		Assert.Equal(2, C_MG_FingerController.mc_this._idFingerUsed);
		Assert.Equal("nailColor2", Find("NailColor2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(C_Draw.mc_this.m_activDraw);
		Assert.NotNull(Find("Lack0"));
	}

	[Fact]
	public void StrokesPaintTheChosenColourUnderThemAndNowhereElse() {
		ChooseFinger();
		// The tap at 660 860 is expected to pick blue; the drag then paints row 80.
		Run("tap 660 860", "drag 310 640 410 640");
		Assert.Contains("sound brush", Printed());
		Assert.Equal(Blue, Pixel(60, 80));
		// Row 140 is screen y 580, well off the stroke, so it stays white.
		Assert.Equal(White, Pixel(60, 140));
		Run("tap 580 780", "drag 310 600 410 600");
		Assert.Equal(Green, Pixel(60, 120));
		// Tool 1 is expected to erase the blue stroke back to white.
		Run("send Instrument f_ActivInstrument 1", "drag 310 640 410 640");
		Assert.Equal(White, Pixel(60, 80));
		// With a diameter of 10, row 95 (15 rows below the stroke) stays white while row 80 turns
		// red.
		Run("send Instrument f_ActivInstrument 0", "send Draw f_Diametr 10", "drag 310 640 410 640");
		Assert.Equal(Red, Pixel(60, 80));
		Assert.Equal(White, Pixel(60, 95));
	}

	[Fact]
	public void StepsTurnTheUiOffDoTheirWorkAndCountUpAfterASecond() {
		ChooseFinger();
		// The UI goes off at once and comes back after the wait, when the counter has reached 3.
		Run("send FingerController f_NextStep");
		Assert.Null(Find("Lack0"));
		Assert.NotNull(Find("OrnamentPanel"));
		Run("wait 1");
		Assert.Equal(3, C_Variable.mc_this.m_idStepLevel);
		Assert.NotNull(Find("Lack0"));
		Run("tap 660 460", "drag 310 640 410 640");
		Assert.Equal(Blue, Pixel(60, 80));
		Run("send Draw f_SetPaint", "tap 580 780", "drag 310 600 410 600");
		Assert.Equal(Green, Pixel(60, 120));
	}

	[Fact]
	public void AStickerIsStampedOnTheNailAndGoesBackWhenDroppedOff() {
		ChooseFinger();
		Run("drag 310 640 410 640");
		// A stroke is painted first so that the stamped sticker can be seen covering it at column
		// 60 while column 5 keeps the paint.
		ToStep(5);
		Run("send Decor f_SetNakleici 3");
		Assert.Equal(White, Pixel(60, 80));
		Assert.Equal(Red, Pixel(5, 80));
		Assert.False(Find("Sticker").GetComponent<SpriteRenderer>().enabled);
		// Dragging the sticker far off the nail uncovers the paint again and returns the sticker
		// to y = -3.
		Run("drag 360 640 600 300");
		Assert.Equal(Red, Pixel(60, 80));
		Assert.Equal(-3, Find("Sticker").transform.position.y);
		Assert.True(Find("Sticker").GetComponent<SpriteRenderer>().enabled);
	}

	/// <summary>
	/// Every decoration currently in the scene.
	/// </summary>
	static C_DecorMuve[] Decorations() => Object.FindObjectsOfType<C_DecorMuve>();

	[Fact]
	public void ADecorationSnapsOntoTheNailIsRemovedOffItAndReplacedByANewOne() {
		ChooseFinger();
		ToStep(6);
		Run("send Decor f_SetDecor 4");
		Assert.Equal(Find("Nail0").transform, Decorations().Single().transform.parent);
		Assert.Equal(-0.21f, Decorations().Single().transform.position.z, 3);
		// The drop at 600 250 is off the nail, so the decoration is removed rather than kept.
		Run("drag 360 640 600 250");
		Assert.Empty(Decorations());
		Run("send Decor f_SetDecor 5", "send Decor f_SetDecor 6");
		Assert.Equal("decor6", Decorations().Single().GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void DoneSlidesTheFingerOutLeavesItsDecorationAndBringsTheHotspotsBack() {
		ChooseFinger();
		ToStep(6);
		Transform tool = Find("Abstraction").transform;
		// The finishing coroutine is started directly instead of through a button.
		Run("send Instrument f_ActivInstrument 1", "send Decor f_SetDecor 4", "send GameMananger StartCoroutine IEStartGame", "wait 1.5");
		Assert.Null(Find("Finger0"));
		Assert.Equal(Find("DecorParent0").transform, Decorations().Single().transform.parent);
		Assert.False(Decorations().Single().GetComponent<BoxCollider>().enabled);
		Assert.Equal(-5.6f, tool.localPosition.y, 3);
		Assert.Equal(1, C_Variable.mc_this.m_idStepLevel);
		// Tapping 240 90 picks finger 1, by ChooseFinger's 120 + 120 * id.
		Run("wait 2", "tap 240 90", "wait 1.5");
		Assert.Equal(1, C_MG_FingerController.mc_this._idFingerUsed);
		Assert.NotNull(Find("Nail1"));
	}

	[Fact]
	public void TheSdkTestScreenCallsThePlugins() {
		// Five taps on the SDK test screen; each expected call only has to appear somewhere in the
		// output.
		Run("tap 126 1120", "tap 255 1120", "tap 370 1120", "tap 126 467", "tap 126 262");
		AssertPrinted("DradetecSDKUnity.fShowInter()",
			"DradetecSDKUnity.fAdsBannerHide(False)",
			"DradetecSDKUnity.fAdsBannerHide(True)",
			"toast.ToastY.fToastShow(com.unity3d.player.UnityPlayer, test message, 1)",
			"C_Popups.fShowDialog(");
	}

	[Fact]
	public void TheSdksOtherCallsReachThePluginAndThePages() {
		// Each command's expected fragment is listed below in the same order, although
		// AssertPrinted does not check the order.
		Run("send ManagerDradetec OnApplicationPause True", "send C_ManagerDradetec f_AdsInterHide True", "send C_JavaBridge f_GetBannerHeight",
			"send C_JavaBridge f_IsPause False", "send C_ManagerDradetec f_GoTo_Site", "send C_ManagerDradetec f_GetVersionName",
			"send C_ManagerDradetec f_GetPackageName", "send CallbackOnUnity f_OnUnity loaded");
		AssertPrinted("fOnPause(True)",
			"fAdsInterHide(True)",
			"fGetBannerHeight()",
			"fIsOnPause()",
			"OpenURL http://games.example/game/com.example.nailart",
			"f_GetVersionName returned 1.0",
			"f_GetPackageName returned com.example.nailart",
			"f_OnUnity ->loaded");
	}
}
