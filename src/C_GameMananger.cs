using UnityEngine;
using System.Collections;

public class C_GameMananger : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт запуска игры
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField]private C_ButtonFinger[] c_buttonFinger;//кнопки пальцев

	public static C_GameMananger mc_this;

	void Start(){

		if (mc_this == null) {
				mc_this = this;
		}

		FindObjectOfType<C_Variable>().f_Init();
		FindObjectOfType<C_SaundMananger>().f_Init();
		FindObjectOfType<C_SpriteNail>().f_Init();
		FindObjectOfType<C_UIController>().f_Init();
		FindObjectOfType<C_BG>().f_Init();
		FindObjectOfType<C_HandColor>().f_Init();
		FindObjectOfType<C_MG_FingerController>().f_Init();
		FindObjectOfType<C_MG_Meny>().f_Init();
	}

	// Запуск игры: после меню и по кнопке готово
	IEnumerator IEStartGame(){

		C_UIController.mc_this.f_DiactivButton();

		C_MG_Meny.mc_this.f_DiactivLevel();

		// A finger that is up slides out first.
		if (C_Variable.mc_this.m_idStepLevel > 1) {
				yield return C_MG_FingerController.mc_this.StartCoroutine("IEDiactivFinger");
		}

		C_Variable.mc_this.m_idStepLevel = 1;

		for (int i = 0; i < c_buttonFinger.Length; i++) {
				c_buttonFinger[i].f_ActivFinger(true);
		}

		C_Variable.mc_this.m_activButton = true;
	}

	// Выбор пальца
	IEnumerator IEChoiseFinger(int _id){

		C_Variable.mc_this.m_activButton = false;

		C_Draw.mc_this.m_activDraw = false;

		for (int i = 0; i < c_buttonFinger.Length; i++) {
				c_buttonFinger[i].f_ActivFinger(false);
		}

		C_MG_FingerController.mc_this.f_ActivFinger(_id);

		// Step 2 is painting; f_NextStep's cases follow from it.
		C_Variable.mc_this.m_idStepLevel = 2;

		// Drawing starts once the finger has risen.
		while (!C_Draw.mc_this.m_activDraw) {
				yield return null;
		}

		C_UIController.mc_this.f_ActivButton();
	}
}
