using UnityEngine;

public class C_SetColorButton : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт кнопки выбора цвета (лак, звезды, орнамент)
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField]private bool m_stars;//кнопка лака со звездами

	/// <summary>
	/// This stays 0, the first palette colour, until f_SetColor is called.
	/// </summary>
	private int m_idColor;//id цвета палитры

	// Функция установки цвета кнопки
	public void f_SetColor(int _id){

		m_idColor = _id;

		// _id must be inside the palette, or this throws.
		GetComponent<SpriteRenderer>().color = C_Variable.mc_this._color[_id];
	}

	void OnMouseDown(){

		if (C_Variable.mc_this.m_activButton) {

			// The chosen colour is stored before Draw and Instrument are told.
			C_Variable.mc_this.f_Color(m_idColor);

			C_Draw.mc_this.f_ChangeColor(m_stars);

			C_Instrument.mc_this.f_ChangeColor(m_stars);
		}
	}
}
