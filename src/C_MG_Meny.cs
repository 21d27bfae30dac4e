/*
 * Runs the main menu. f_Init registers the first caller as mc_this, shows the background, pins two
 * anchors to the screen's top corners, starts the menu animation and reveals the buttons in two
 * waves. f_ClickButton clears the shared C_Variable click flag, hides the buttons in reverse order
 * 0.5 s apart, then starts the game manager's IEStartGame coroutine. f_DiactivLevel stops the
 * animation and hides the background.
 */
using System.Collections;
using UnityEngine;



public class C_MG_Meny : MonoBehaviour {

	[SerializeField]
	private C_MenyAnimation c_menyAnimation;
	[SerializeField]
	private C_ButtonPlay c_buttonPlay;
	[SerializeField]
	private C_ButtonExit c_buttonExit;
	[SerializeField]
	private C_ButtonRating c_buttonRating;
	[SerializeField]
	private C_ButtonDradetec c_buttonDradetec;

	[SerializeField]
	private GameObject mg_bg;

	[SerializeField]
	private Transform mt_leftAnchor;
	[SerializeField]
	private Transform mt_rightAnchor;

	public static C_MG_Meny mc_this;




	public void f_Init(){

		if(mc_this == null){
			mc_this = this;
		}

		mg_bg.SetActive (true);

		// The left anchor takes the world x of the screen's left edge and the world y of its top
		// edge, keeping its own z.
		mt_leftAnchor.position = new Vector3 (
			Camera.main.ScreenToWorldPoint (Vector3.zero).x, 
			Camera.main.ScreenToWorldPoint (new Vector3 (0f, Screen.height, 0f)).y, 
			mt_leftAnchor.position.z);

		// The z of 9 is the distance from the camera, so this anchor lands 9 units in front of the
		// camera at the top-right corner.
		mt_rightAnchor.position = Camera.main.ScreenToWorldPoint (new Vector3 (
			Screen.width, 
			Screen.height, 
			9f));
		
		c_menyAnimation.f_StartGame ();

		StartCoroutine ("IEActivButton");
	}
		
	/// <summary>
	/// Play and Rating appear first, Dradetec and Exit 0.5 s later; clicks are allowed only after
	/// both.
	/// </summary>
	IEnumerator IEActivButton(){

		c_buttonPlay.f_ActivButton ();
		c_buttonRating.f_ActivButton ();

		yield return new WaitForSeconds (0.5f);

		c_buttonDradetec.f_ActivButton ();
		c_buttonExit.f_ActivButton ();

		C_Variable.mc_this.m_activButton = true;
	}
		
	public void f_ClickButton(){

		C_Variable.mc_this.m_activButton = false;

		mc_this.StartCoroutine ("IEClickButton");
	}
		
	IEnumerator IEClickButton(){

		c_buttonDradetec.f_DiactivButton ();
		c_buttonExit.f_DiactivButton ();

		yield return new WaitForSeconds (0.5f);

		c_buttonPlay.f_DiactivButton ();
		c_buttonRating.f_DiactivButton ();

		C_GameMananger.mc_this.StartCoroutine ("IEStartGame");
	}
		
	public void f_DiactivLevel(){

		c_menyAnimation.f_DoneGame ();

		mg_bg.SetActive (false);
	}
}
