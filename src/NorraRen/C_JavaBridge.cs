/*
 * Wraps calls into the Android ad plugin. f_InitPlugin, only on Android, fetches the current Unity
 * activity and stores the object returned by the plugin's static fInit in m_java. Every other
 * method checks m_java first and does nothing, or returns 0 or false, while it is null, as on
 * other platforms or before init. Calls go through CallStatic, so they invoke the named static
 * Java methods.
 */
using UnityEngine;

namespace NorraRen {
	public class C_JavaBridge {

		static AndroidJavaObject m_java;

		public static void f_InitPlugin(string[] _admobInterId, int _periodThroughWhichWeShowInter, string[] _admobBannerId, int _posBanner){

			if(Application.platform == RuntimePlatform.Android){

				AndroidJavaClass classPlugin = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity   = classPlugin.GetStatic<AndroidJavaObject> ("currentActivity");

				// init norraren
				AndroidJavaClass classPlugin_Dradetec = new AndroidJavaClass ("com.syvador.plugin.DradetecSDKUnity");

				// Arguments are passed in this order as activity, inter ids, inter period, banner
				// ids and banner position; the Java fInit must accept that signature.
				m_java = classPlugin_Dradetec.CallStatic<AndroidJavaObject> (
					"fInit",
					activity,
					_admobInterId,
					_periodThroughWhichWeShowInter,
					_admobBannerId,
					_posBanner);
			}
		}

		// banner
		public static int f_GetBannerHeight(){
			int _sizeBanner = 0;
			if(m_java != null){

				_sizeBanner = m_java.CallStatic<int> (
					"fGetBannerHeight");
				
			}
			return _sizeBanner;
		}

		public static void f_QuitApp(){

			if(m_java != null){

				m_java.CallStatic (
					"fFinish");

			}
		}
				
		/// <summary>
		/// Called from the manager's OnApplicationPause with Unity's pause flag.
		/// </summary>
		public static void f_OnPause(bool _isPause){

			if(m_java != null){

				m_java.CallStatic (
					"fOnPause",
					_isPause);

			}
		}
		public static bool f_IsPause(bool _isPause){
			bool _isPausePlugin = false;

			if(m_java != null){

				_isPausePlugin = m_java.CallStatic<bool> (
					"fIsOnPause");

			}
			return _isPausePlugin;
		}

		// "banners_whether_hide_or_not" - banner whether hide or not
		public static void f_AdsBannerHide(bool _isHide){

			if(m_java != null){

				m_java.CallStatic (
					"fAdsBannerHide",
					_isHide);

			}
		}
		// "interstitial_whether_hide_or_not" - interstitial whether hide or not
		public static void f_AdsInterHide(bool _isHide){

			if(m_java != null){

				m_java.CallStatic (
					"fAdsInterHide",
					_isHide);

			}
		}
		// "show_Inter_ads" - show interstitial
		public static void f_AdsInterShow(){

			if(m_java != null){

				m_java.CallStatic (
					"fShowInter");
			}
		}

    }
}
