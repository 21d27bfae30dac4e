/*
 * On a tap, while C_Variable.m_activButton is set, calls C_MG_Meny.mc_this.f_ClickButton.
 */
using UnityEngine;

public class C_ButtonPlay : C_ButtonMeny {

	void OnMouseDown(){

		if (C_Variable.mc_this.m_activButton) {
			C_MG_Meny.mc_this.f_ClickButton();
		}
	}
}
