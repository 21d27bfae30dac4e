/*
 * Controls the tool panel: it resets tool positions, chooses a tool and bobs the chosen one.
 * f_ActivInstrument resets all positions, sets up C_Draw for the tool (color brush, abstraction or
 * mask brush) and starts IEMuveBrush. IEMuveBrush moves the tool's y along ac_muveBrush and back,
 * without end. f_ChangeColor passes star changes to the brush button of the active tool.
 */
using UnityEngine;
using System.Collections;

public class C_Instrument : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт упарвления инструментами
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	
	[SerializeField]private RectTransform[] mt_transform;//массив трансфомов
	
	[SerializeField]private C_ButtonPanelBrush[] c_buttonPanelBrush;//кнопки кистей
	
	[SerializeField]private AnimationCurve ac_muveBrush;//анимация кистей
	
	/// <summary>
	/// -1 means no tool is chosen, so the first f_ActivInstrument call always runs.
	/// </summary>
	private int m_idInstrument = -1;

	public static C_Instrument mc_this;
	
	// Функция стартовой установки позиций кисти
	public void f_InitPos(){
			
			if(mc_this == null){
				mc_this = this;
		}
		
			f_RestartPos();
		
			C_Variable.mc_this.f_Color(0);
		
			c_buttonPanelBrush[0].f_Color(false);
		
			c_buttonPanelBrush[1].f_Color(false);
	}
	
	// Функция установки дефолтных позиций
	public void f_RestartPos(){
		
			// Stopping by name works here because IEMuveBrush is always started by name.
			StopCoroutine ("IEMuveBrush");
		
			m_idInstrument = -1;
		
			// Rest heights for transforms 0 to 3.
			mt_transform[0].localPosition = new Vector3(mt_transform[0].localPosition.x,19,mt_transform[0].localPosition.z);
		
			mt_transform[1].localPosition = new Vector3(mt_transform[1].localPosition.x,-5.6f,mt_transform[1].localPosition.z);
		
			mt_transform[2].localPosition = new Vector3(mt_transform[2].localPosition.x,-15.1f,mt_transform[2].localPosition.z);
		
			mt_transform[3].localPosition = new Vector3(mt_transform[3].localPosition.x,-4,mt_transform[3].localPosition.z);
	}
	
	// Функция активации инструмента
	public void f_ActivInstrument(int _id){

		// Picking the tool already in use does nothing and leaves its animation running.
		if (m_idInstrument != _id) {

			f_RestartPos ();

			m_idInstrument = _id;
			
			switch (m_idInstrument) {

			// отключение маски

			case 0:

					C_Variable.mc_this._usedColor = c_buttonPanelBrush[0].m_usedColor;

					C_Draw.mc_this.f_ChangeColor(c_buttonPanelBrush[0].m_star);

					C_Draw.mc_this.f_Mask(false);

				break;

			case 1:

					C_Draw.mc_this.f_Mask(false);

					// Abstraction always starts with texture 0.
					C_Draw.mc_this.f_SetObstract(0);



				break;

			case 2:
				
				C_Variable.mc_this._usedColor = c_buttonPanelBrush[1].m_usedColor;

				C_Draw.mc_this.f_ChangeColor(c_buttonPanelBrush[1].m_star);

				C_Draw.mc_this.f_Mask(true);
				
				break;
			}
			
			// Moves the curve's first key to the tool's current rest height so the bob starts
			// where the tool sits; later keys keep their inspector values.
			ac_muveBrush.MoveKey (0, new Keyframe (0, mt_transform [_id].localPosition.y));
			
			StartCoroutine ("IEMuveBrush");
		}
	}
	
	
	IEnumerator IEMuveBrush(){
		
		float _step = 0.0f;
		
		while (_step < 1) {
			
			// Each half takes about 1 s at 1 per second. After both halves the coroutine starts
			// itself again.
			_step += 1.0f * Time.deltaTime;
			
			mt_transform[m_idInstrument].localPosition = new Vector3(mt_transform[m_idInstrument].localPosition.x,ac_muveBrush.Evaluate(_step),mt_transform[m_idInstrument].localPosition.z);
			
			yield return null;
		}
		
		_step = 1f;
		
		while (_step > 0) {
			
			_step -= 1.0f * Time.deltaTime;
			
			mt_transform[m_idInstrument].localPosition = new Vector3(mt_transform[m_idInstrument].localPosition.x,ac_muveBrush.Evaluate(_step),mt_transform[m_idInstrument].localPosition.z);
			
			yield return null;
		}
		
		StartCoroutine ("IEMuveBrush");
		
	}

	public void f_ChangeColor(bool _star){

		// Only tools 0 and 2 have color buttons; other ids ignore the change.
		switch (m_idInstrument) {

			case 0:

				c_buttonPanelBrush[0].f_Color(_star);
			
				break;

			case 2:
				
				c_buttonPanelBrush[1].f_Color(_star);

				break;
			
		}

	}
	
}
