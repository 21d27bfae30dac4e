/*
 * Checks the rules the jobs depend on: the quit dialog's language and answers, when taps are
 * ignored, repeated tool picks, dots, erasing and clearing, the mask brush and the ornament step.
 * It uses JobTests' commands and pixel mapping and calls Printed to drop output that is not under
 * test.
 */
using System.Globalization;
using SkiaSharp;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest {

	[Fact]
	public void QuitDialogSpeaksTheDevicesLanguageAndOnlyTheAnswerZeroQuits() {
		// The culture is restored in finally because the system language is read from
		// CultureInfo.CurrentCulture.
		CultureInfo culture = CultureInfo.CurrentCulture;
		try {
			// "ja" matches no language in the switch, so Japanese falls back to the English title.
			string[,] titles = { { "ru-RU", "Выйти с игры." }, { "pt-BR", "Sair do jogo." }, { "es-ES", "Salir del juego." }, { "de-DE", "Verlasse das Spiel." },
				{ "fr-FR", "Quitter le jeu." }, { "it-IT", "Uscire dal gioco." }, { "pl-PL", "Wyjdź z gry." }, { "ja-JP", "Exit the game." } };
			for (int i = 0; i < titles.GetLength(0); i++) {
				CultureInfo.CurrentCulture = new CultureInfo(titles[i, 0]);
				C_ManagerDradetec.f_AppExitTry();
				Assert.Contains("fShowDialog(" + titles[i, 1], Printed());
			}
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
		// Answer 1 keeps the game running and never finishes the SDK.
		Run("send PopUps f_OnResultPopUps 1");
		Assert.False(PlayerLoop.quit);
		Assert.DoesNotContain("fFinish", Printed());
	}

	[Fact]
	public void TapsCountOnlyOnceTheMenuButtonsAreAllInAndWhileTheUiIsOn() {
		// The tap at 0.04 seconds comes before the menu buttons are all in, so the rating page
		// does not open.
		Run("tap 510 690", "wait 1");
		Assert.DoesNotContain("OpenURL", Printed());
		// Finger 1's tap (240 90) comes straight after finger 0's, and finger 1 is expected to
		// stay down.
		Run("tap 510 790", "wait 3", "tap 120 90", "tap 240 90", "wait 1.5");
		Assert.Null(Find("Finger1"));
		Run("send FingerController f_NextStep");
		Printed();
		// With the UI off after NextStep, the colour tap is not expected to play a click.
		Run("tap 660 460", "wait 1");
		Assert.DoesNotContain("sound click", Printed());
	}

	[Fact]
	public void PickingTheToolThatIsAlreadyActiveDoesNothing() {
		ChooseFinger();
		// The wait lets the tool finish moving before its position is read.
		Run("send Instrument f_ActivInstrument 1", "wait 0.5");
		Printed();
		float y = Find("Abstraction").transform.localPosition.y;
		Run("send Instrument f_ActivInstrument 1");
		Assert.Equal(y, Find("Abstraction").transform.localPosition.y);
		Assert.Empty(Printed());
	}

	[Fact]
	public void APressPaintsADotAndTheEraserAndClearTakeThePaintAway() {
		ChooseFinger();
		Run("tap 360 640");
		Assert.Equal(Red, Pixel(60, 80));
		Assert.Equal(White, Pixel(60, 140));
		// The vertical eraser drag at x 360 clears column 60 from row 0 to 160, so row 40 turns
		// white there while column 5 keeps the red from the drag at y 680.
		Run("drag 310 680 410 680", "send Draw f_SetEraser", "drag 360 560 360 720");
		Assert.Equal(White, Pixel(60, 40));
		Assert.Equal(Red, Pixel(5, 40));
		Run("send Draw f_SetPaint", "drag 360 560 360 720");
		Assert.Equal(Red, Pixel(60, 40));
		// f_GetColor is expected to clear the whole nail, column 5 included.
		Run("send Draw f_GetColor");
		Assert.Equal(White, Pixel(5, 40));
	}

	[Fact]
	public void TheMaskBrushPaintsOnlyTheNailsOpaquePixels() {
		// The left half (columns 0 to 59) becomes transparent before the finger is chosen.
		using (var nail = new SKBitmap(120, 160)) {
			nail.Erase(SKColors.White);
			using (var canvas = new SKCanvas(nail)) canvas.DrawRect(0, 0, 60, 160, new SKPaint { Color = SKColors.Transparent, BlendMode = SKBlendMode.Src });
			C_SpriteNail.mc_this.f_NailDraw(0).LoadImage(nail.Encode(SKEncodedImageFormat.Png, 100).ToArray());
		}
		ChooseFinger();
		Run("send Instrument f_ActivInstrument 2", "drag 310 640 410 640");
		Assert.Equal(Red, Pixel(90, 80));
		Assert.Equal(0, Pixel(30, 80).Alpha);
		Run("send Instrument f_ActivInstrument 0", "drag 310 600 410 600");
		// The normal brush paints the transparent half too.
		Assert.Equal(Red, Pixel(30, 120));
	}

	[Fact]
	public void TheCosmeticOrnamentIsLaidAtOnceAndRecolouredThenTheDecorationPanelComes() {
		ChooseFinger();
		ToStep(3);
		Run("send FingerController f_NextStep");
		// The ornament colours the corner at once, before any colour is picked.
		Assert.Equal(Red, Pixel(5, 5));
		Run("wait 1", "tap 660 460");
		Assert.Equal(Blue, Pixel(5, 5));
		Assert.Equal(Blue, Pixel(110, 150));
		Run("send FingerController f_NextStep");
		Assert.Null(Find("OrnamentPanel"));
		Assert.NotNull(Find("DecorPanel"));
		Assert.False(C_Draw.mc_this.m_activDraw);
	}
}
