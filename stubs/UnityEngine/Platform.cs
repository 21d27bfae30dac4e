// A plain stand-in for the Unity engine (application, sound, and the studio's Android plugins,
// which answer through AndroidJavaClass by printing each call): only what the game and the
// example call.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { Android }

	public enum SystemLanguage { English, Russian, Portuguese, Spanish, German, French, Italian, Polish }

	public static class Application {
		/// <summary>The game is built for Unity's Android player.</summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string version, bundleIdentifier;

		/// <summary>From the process's culture (LANG=ru_RU.UTF-8 gives Russian), English where none fits.</summary>
		public static SystemLanguage systemLanguage => CultureInfo.CurrentCulture.TwoLetterISOLanguageName switch {
			"ru" => SystemLanguage.Russian, "pt" => SystemLanguage.Portuguese, "es" => SystemLanguage.Spanish,
			"de" => SystemLanguage.German, "fr" => SystemLanguage.French, "it" => SystemLanguage.Italian,
			"pl" => SystemLanguage.Polish, _ => SystemLanguage.English };

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() { Console.WriteLine("Application.Quit"); PlayerLoop.quit = true; }
	}

	/// <summary>The studio's Android plugins: each call prints the class, the method and the arguments.</summary>
	public class AndroidJavaObject : IDisposable {
		readonly string m_class;
		internal AndroidJavaObject(string className) { m_class = className; }

		public void CallStatic(string methodName, params object[] args) => Log(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return Answer<T>(); }
		public T GetStatic<T>(string fieldName) { Log(fieldName, null); return Answer<T>(); }

		T Answer<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_class) : default;
		void Log(string member, object[] args) =>
			Console.WriteLine("android " + m_class + "." + member + "(" + string.Join(", ", (args ?? new object[0]).Select(Text)) + ")");
		static string Text(object a) => a is Array items ? "[" + string.Join(", ", items.Cast<object>()) + "]" : a + "";
		public override string ToString() => m_class;
		public void Dispose() {}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {}
	}

	public class AudioClip : Object {}

	/// <summary>The sound device's plain stand-in: one line when a clip starts.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Console.WriteLine("sound " + clip.name); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
	}
}
