/*
 * Shows or hides every object in mg_ui together and sets C_Variable.m_activButton to the same
 * state.
 */
using UnityEngine;

public class C_UIController : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт интерфейса игры
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField]private GameObject[] mg_ui;//обьекты интерфейса

	public static C_UIController mc_this;

	public void f_Init(){

		// If a second instance calls f_Init, mc_this stays on the first.
		if (mc_this == null) {
				mc_this = this;
		}
	}

	// Функция активации интерфейса
	public void f_ActivButton(){

		for (int i = 0; i < mg_ui.Length; i++) {
				mg_ui[i].SetActive(true);
		}

		// C_Variable.f_Init must have run first, or mc_this is null here.
		C_Variable.mc_this.m_activButton = true;
	}

	// Функция деактивации интерфейса
	public void f_DiactivButton(){

		for (int i = 0; i < mg_ui.Length; i++) {
				mg_ui[i].SetActive(false);
		}

		C_Variable.mc_this.m_activButton = false;
	}
}
