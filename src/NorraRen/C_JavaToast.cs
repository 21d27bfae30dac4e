/*
 * Shows an Android toast through the static fToastShow of the Java class toast.ToastY, passing the
 * current activity, message and duration; on other platforms nothing happens.
 */
using UnityEngine;


namespace NorraRen{
	public class C_JavaToast {

		public static void f_ToastShow(string _message,int _duration){

			if(Application.platform == RuntimePlatform.Android){
				
				AndroidJavaClass classPlugin = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity   = classPlugin.GetStatic<AndroidJavaObject> ("currentActivity");


				AndroidJavaClass classToast = new AndroidJavaClass ("toast.ToastY");

				classToast.CallStatic (
					"fToastShow",
					activity,
					_message,
					_duration);

				// The Java references are released right after the call instead of being kept.
				classToast.Dispose();
				activity.Dispose();
				classPlugin.Dispose();
			}
		}
	}
}
