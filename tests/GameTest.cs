using System;
using System.IO;
using SkiaSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the example's fresh scene after its first frame, with what the
/// stand-ins print captured.</summary>
public abstract class GameTest : IDisposable {

	readonly TextWriter m_console = Console.Out;
	readonly StringWriter m_printed = new StringWriter();

	protected GameTest() {
		Console.SetOut(m_printed);
		Scene.Build();
		Run("wait 0.04");
	}

	public void Dispose() => Console.SetOut(m_console);

	/// <summary>What was printed since the last call.</summary>
	protected string Printed() {
		string text = m_printed.ToString();
		m_printed.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>Each of these was printed since the last call.</summary>
	protected void AssertPrinted(params string[] expected) {
		string printed = Printed();
		foreach (string e in expected) Assert.Contains(e, printed);
	}

	protected static void Run(params string[] commands) {
		foreach (string c in commands) Program.Run(c);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>Play, then the first finger once the hotspots have grown; it rises and the UI comes.</summary>
	protected static void ChooseFinger(int id = 0) => Run("wait 0.6", "tap 510 790", "wait 3", "tap " + (120 + 120 * id) + " 90", "wait 1.5");

	/// <summary>Next steps until the step counter reaches the given step.</summary>
	protected static void ToStep(int step) {
		while (C_Variable.mc_this.m_idStepLevel < step) Run("send FingerController f_NextStep", "wait 1.1");
	}

	/// <summary>A pixel of the nail texture: column = screen x - 300, row = 720 - screen y.</summary>
	protected static SKColor Pixel(int column, int row) {
		using SKBitmap b = SKBitmap.Decode(C_SpriteNail.mc_this.f_NailDraw(C_MG_FingerController.mc_this._idFingerUsed).EncodeToPNG());
		return b.GetPixel(column, row);
	}

	protected static readonly SKColor White = SKColors.White, Red = new SKColor(255, 0, 0), Blue = new SKColor(0, 0, 255), Green = new SKColor(0, 128, 0);
}
