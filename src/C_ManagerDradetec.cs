/*
 * Keeps one persistent manager across scene loads and exposes static wrappers for ads, toasts,
 * store links and app exit. The first instance to run f_Start marks itself DontDestroyOnLoad,
 * initializes the data holder and popup component, sends the ad settings to the Android plugin,
 * then runs the Firebase init. Any later instance skips all of this. Pause events are forwarded to
 * the plugin.
 */
using UnityEngine;

using NorraRen;

public class C_ManagerDradetec : MonoBehaviour {


	private static C_ManagerDradetec mc_this;

	private void Start () {

		f_Start ();
	}

	public void f_Start(){

		if (mc_this == null) {
			
			DontDestroyOnLoad (this.gameObject);
			mc_this = this;

			// C_YourData must be set before f_InitNorraRen, which reads the ad ids through
			// C_YourData.mc_this.
			GetComponent<C_YourData> ().f_Init ();
			GetComponentInChildren<C_PopUps> ().f_Init ();

			f_InitNorraRen ();

			C_Firebase.f_Init ();

		} 
	}

	void OnApplicationPause(bool _isPause){
		C_JavaBridge.f_OnPause (_isPause);
	}

	private static void f_InitNorraRen(){
		// The banner position enum is sent as its integer value: top is 0, down is 1.
		C_JavaBridge.f_InitPlugin (
			C_YourData.mc_this.m_admobInterId, 
			C_YourData.mc_this.m_periodThroughWhichWeShowInter, 
			C_YourData.mc_this.m_admobBannerId, 
			(int)C_YourData.mc_this.m_posBanner);
	}
		
	public static void f_AdsBannerHide(bool _isHide){
		C_JavaBridge.f_AdsBannerHide (_isHide);
	}
		
	public static void f_AdsInterHide(bool _isHide){
		C_JavaBridge.f_AdsInterHide (_isHide);
	}

	public static void f_InterShow(){
		C_JavaBridge.f_AdsInterShow ();	
	}
		
	public static void f_ToastShow(string _message,int _duration){
		C_JavaToast.f_ToastShow (_message, _duration);
	}
		
	public static void f_GoTo_Site(){
		Application.OpenURL ("http://games.example/game/" + f_GetPackageName() );
	}
		
	public static void f_GoTo_MoreGames(){
		Application.OpenURL ("market://search?q=pub:ExampleStudio");
	}

	public static void f_GoTo_Rate(){
		Application.OpenURL ("market://details?id=" + f_GetPackageName ());
	}

	public static string f_GetVersionName(){
		return Application.version;
	}

	public static string f_GetPackageName(){
		return Application.bundleIdentifier;
	}
		
	/// <summary>
	/// Only opens the confirmation dialog; quitting happens later if the popup's answer is 0.
	/// </summary>
	public static void f_AppExitTry(){
		C_PopUps.f_ShowDialogAppQuit ();
	}

	public static void f_AppExit(){
		// The Java side is asked to finish before Unity's own quit.
		C_JavaBridge.f_QuitApp ();
		Application.Quit ();
	}



    }
