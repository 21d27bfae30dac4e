/*
 * On a tap, while C_Variable.m_activButton is set, calls C_ManagerDradetec.f_GoTo_Rate.
 */
using UnityEngine;

public class C_ButtonRating : C_ButtonMeny {

	void OnMouseDown(){

		if (C_Variable.mc_this.m_activButton) {
			C_ManagerDradetec.f_GoTo_Rate();
		}
	}
}
