using UnityEngine;

public class C_Variable : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Общие переменные игры
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField]private AnimationCurve ac_scaleFinger_0;//анимация пульса кнопок пальцев

	[SerializeField]private AnimationCurve ac_scaleFinger_1;//анимация пульса кнопок пальцев

	public Color[] _color;//палитра

	public Color _usedColor;//текущий цвет

	public Color mc_handColor;//цвет кисти

	// Taps count only while this is set.
	public bool m_activButton;

	public int m_idStepLevel;//шаг уровня

	public static C_Variable mc_this;

	public void f_Init(){

		// Only the first instance to call this becomes mc_this.
		if (mc_this == null) {
				mc_this = this;
		}
	}

	// Функция выбора цвета
	public void f_Color(int _id){
		// _id must be inside _color, or this throws.
		_usedColor = _color[_id];
	}

	public float f_ScaleFinger_0(float _step){
		// _step is the curve's time. The scene's curves run from 0 to 1.
		return ac_scaleFinger_0.Evaluate(_step);
	}

	public float f_ScaleFinger_1(float _step){
		return ac_scaleFinger_1.Evaluate(_step);
	}
}
