/*
 * Draws immediate-mode test buttons that call the ad, toast and exit wrappers on
 * C_ManagerDradetec. Button rectangles are fractions of the screen size captured once in Start, so
 * a later resize or rotation does not move them.
 */
using UnityEngine;

public class C_OnGUI : MonoBehaviour {

	Vector2 m_sizeScreen;

	// Use this for initialization
	void Start () {

		m_sizeScreen = new Vector2(Screen.width, Screen.height);
	}

	void OnGUI () {


		// Rects are x, y, width, height as screen fractions; on a 1920x1080 screen this one starts
		// at (192, 54) and is 288 by 162 pixels.
		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.1f, m_sizeScreen.y*0.05f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Inter_Show") ){

			C_ManagerDradetec.f_InterShow ();

		}

		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.28f, m_sizeScreen.y*0.05f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Banner_Show") ){

			// Passing false means the banner is not hidden, so this button shows it.
			C_ManagerDradetec.f_AdsBannerHide (false);
		}
		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.44f, m_sizeScreen.y*0.05f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Banner_Hide") ){

			C_ManagerDradetec.f_AdsBannerHide (true);
		}

		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.1f, m_sizeScreen.y*0.22f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Reward_Init") ){

		}
		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.28f, m_sizeScreen.y*0.22f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Reward_Load") ){

		}
		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.44f, m_sizeScreen.y*0.22f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Reward_Show") ){

		}

		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.1f, m_sizeScreen.y*0.39f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "---") ){

		}
		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.1f, m_sizeScreen.y*0.56f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "Toast") ){

			// The duration 1 is passed unchanged to the Java toast class.
			C_ManagerDradetec.f_ToastShow ("test message", 1);

		}
		if(GUI.Button( 
			new Rect(m_sizeScreen.x*0.1f, m_sizeScreen.y*0.72f, m_sizeScreen.x*0.15f, m_sizeScreen.y*0.15f ), "App quit") ){

			// Opens the quit confirmation dialog instead of quitting at once.
			C_ManagerDradetec.f_AppExitTry ();
		}
	}
}
