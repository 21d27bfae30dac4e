using UnityEngine;

public class C_ButtonPanelBrush : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт кнопки панели кисти
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	public Color m_usedColor;//цвет кисти

	public bool m_star;//лак со звездами

	// Функция цвета кнопки
	public void f_Color(bool _star){

		// This copies the colour at call time. Later colour choices reach this button only when it
		// is called again.
		m_usedColor = C_Variable.mc_this._usedColor;

		m_star = _star;

		GetComponent<SpriteRenderer>().color = m_usedColor;
	}
}
