/*
 * Runs the game without a window: Main builds the scene and runs one frame so fresh behaviours get
 * Start, then reads commands from the file named by the first argument or from standard input.
 * Blank lines and lines starting with # are skipped, and each other line is echoed before Run
 * handles it. Run turns words into mouse state and frames through PlayerLoop, and each touch
 * advances one frame. Reading stops once PlayerLoop.quit is set.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: builds the scene, runs the frames, and feeds taps and messages
/// from a session file (or standard input), one command a line.
/// </summary>
public static class Program {

	const float FrameTime = 1 / 30f;

	/// <summary>
	/// Invariant culture lets "0.04" parse the same whatever the process locale is.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Frames(int n) {
		for (int i = 0; i < n && !PlayerLoop.quit; i++) PlayerLoop.Frame(FrameTime);
	}

	static void Touch(float x, float y, bool press) {
		PlayerLoop.Mouse(new Vector2(x, y), press);
		Frames(1);
	}

	/// <summary>
	/// Keeps at most two decimals and drops trailing zeros: 1.234 gives "1.23" and 2 gives "2".
	/// </summary>
	static string Text(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

	/// <summary>Runs one command: wait, tap, drag, send, show or save.</summary>
	public static void Run(string line) {
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0]) {
			case "wait":
				// Converts seconds to whole frames: "wait 0.04" is 1.2 frames, which rounds to 1,
				// and "wait 1.5" is 45 frames.
				Frames((int)Math.Round(F(w[1]) / FrameTime));
				break;
			case "tap":
				Touch(F(w[1]), F(w[2]), true);
				Touch(F(w[1]), F(w[2]), false);
				break;
			case "drag":
				// Makes eleven held touches at tenths of the way: "drag 0 0 100 0" presses at x 0,
				// 10, …, 100, and then the finger is released at the end.
				for (int i = 0; i <= 10; i++) Touch(F(w[1]) + (F(w[3]) - F(w[1])) * i / 10, F(w[2]) + (F(w[4]) - F(w[2])) * i / 10, true);
				Touch(F(w[3]), F(w[4]), false);
				break;
			case "send":
				// A class's name calls the SDK's static method, as the game's other code would, and prints what it returns.
				MethodInfo call = typeof(C_GameMananger).Assembly.GetTypes().FirstOrDefault(t => t.Name == w[1])?.GetMethod(w[2], BindingFlags.Public | BindingFlags.Static);
				if (call != null) {
					// Each parameter gets the same fourth word converted to its type.
					object result = call.Invoke(null, call.GetParameters().Select(p => Convert.ChangeType(w[3], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
					if (call.ReturnType != typeof(void)) Console.WriteLine("  " + w[2] + " returned " + result);
				} else if (GameObject.Find(w[1]) is GameObject target) target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
				else Console.WriteLine("no active object " + w[1]);
				break;
			case "show":
				foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>()) {
					// Renderers that are disabled, have no sprite or have zero x scale count as
					// hidden.
					if (!r.enabled || r.sprite == null || r.transform.localScale.x == 0) continue;
					Vector3 p = r.transform.position, k = r.transform.localScale;
					Color c = r.color;
					Console.WriteLine("  " + r.name + " at (" + Text(p.x) + ", " + Text(p.y) + ", " + Text(p.z) + ") scale (" + Text(k.x) + ", " + Text(k.y)
						+ ") sprite " + r.sprite.name + " colour (" + Text(c.r) + ", " + Text(c.g) + ", " + Text(c.b) + ", " + Text(c.a) + ")");
				}
				break;
			case "save":
				// Writes the drawn nail texture of the finger in use.
				File.WriteAllBytes(w[1], C_SpriteNail.mc_this.f_NailDraw(C_MG_FingerController.mc_this._idFingerUsed).EncodeToPNG());
				Console.WriteLine("saved " + w[1]);
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	public static void Main(string[] args) {
		Scene.Build();
		Frames(1);
		using TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		for (string line; !PlayerLoop.quit && (line = input.ReadLine()) != null;) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			Run(line);
		}
	}
}
