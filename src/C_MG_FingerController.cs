/*
 * Coordinates one manicure round across fingers, tools and steps. f_Init registers the shared
 * instance, initialises C_Draw, hides all fingers and numbers the color buttons. f_ActivFinger
 * shows the chosen finger and starts it. IEDiactivFinger waits for that finger's exit animation
 * before hiding everything. f_NextStep sets up the current C_Variable step and, one second later,
 * advances the step and re-enables the UI buttons; decor pieces call back here for their depth and
 * to attach to the current finger.
 */
using UnityEngine;
using System.Collections;

public class C_MG_FingerController : MonoBehaviour {

			/* ++++++++++++++++++++++++++++++++++++++++++++++ */
			// Скрипт манупинуляции пальцами
			/* ++++++++++++++++++++++++++++++++++++++++++++++ */

			[SerializeField]private C_Finger[] c_finger;//манупинуляция пальца

			[SerializeField]private C_Ornament c_ornament;//скрипт орнамента

			[SerializeField]private C_Decor c_decor;//скрипт декора

			[SerializeField]private C_Instrument c_instrument;//скрипт инструментов

			[SerializeField]private GameObject[] mg_fingers;//обьекты пальцев

			[SerializeField]private Transform[] mt_decorParent;//массив трансформов родительских

			[SerializeField]private GameObject mg_ornament;//обьект орнамента

			[SerializeField]private GameObject mg_decor;//обьект декора

			[SerializeField]private C_SetColorButton[] c_colorLack;//массив кнопок выбора цвета лака

			[SerializeField]private C_SetColorButton[] c_colorLackStars;//массив кнопок выбора цвета звезд

			[SerializeField]private C_SetColorButton[] c_colorOrnament;//массив кнопок выбора цвета орнамента

			public Vector2 _nailPos;//позиция нагтя

			public int _idFingerUsed;//id текущего ногтя

			/// <summary>
			/// Depth offset for decor on the current finger. It is reset to 0 when a finger is
			/// chosen and lowered by 0.01 for each placed piece.
			/// </summary>
			private float _zPosDecor;//градация глубины

			public static C_MG_FingerController mc_this;

			public void f_Init(){

				if (mc_this == null) {
						mc_this = this;
				}

				FindObjectOfType<C_Draw>().f_Init();
				
				f_DiactivFingers();

				// The star and ornament button arrays must be at least as long as c_colorLack,
				// since the same index is used for all three.
				for (int i = 0; i < c_colorLack.Length; i++) {

						c_colorLack[i].f_SetColor(i);

						c_colorLackStars[i].f_SetColor(i);

						c_colorOrnament[i].f_SetColor(i);
				}

			}

			// Функция ативации пальца
			public void f_ActivFinger(int _idFinger){

					_idFingerUsed = _idFinger;

					c_instrument.f_InitPos ();

					mg_fingers[_idFinger].SetActive(true);

					mg_decor.SetActive(false);

					c_finger[_idFinger].f_StartGame(_idFinger);

					_zPosDecor = 0;

			}

			// Функция деактивации пальцев
			private void f_DiactivFingers(){
				// Indices 0 to 4 are hidden, so mg_fingers needs at least five entries.
				mg_fingers[0].SetActive(false);
				mg_fingers[1].SetActive(false);
				mg_fingers[2].SetActive(false);
				mg_fingers[3].SetActive(false);
				mg_fingers[4].SetActive(false);
			}

			// Процедура деактивации пальцев
			public IEnumerator IEDiactivFinger(){

				// Yielding the started coroutine makes this wait until the finger has finished
				// moving down.
				yield return c_finger [_idFingerUsed].StartCoroutine ("IEDiactivFinger");
				
				f_DiactivFingers();

				mg_ornament.SetActive(false);

				mg_decor.SetActive (false);

				c_instrument.f_InitPos();

			}

			// Функция установки трансформа декора
			public Transform f_GetTransformDecor(){
				return mt_decorParent [_idFingerUsed];
			}

		

			// Функция следующего шага
			public void f_NextStep(){

				C_UIController.mc_this.f_DiactivButton ();
				
				// Drawing input stays off on every step except step 2, which turns it back on.
				C_Draw.mc_this.m_activDraw = false;

				// The step is read before IEWaitForNext increments it; for example, step 2 shows
				// the ornament and becomes step 3 a second later.
				switch (C_Variable.mc_this.m_idStepLevel) {

				case 2:

					c_ornament.f_SetOrnament(44);		

					mg_ornament.SetActive(true);

					C_Draw.mc_this.m_activDraw = true;

					break;

				case 3:

					c_ornament.f_SetOrnamentNext(44);		

					break;

				case 4:

					mg_ornament.SetActive(false);

					mg_decor.SetActive(true);

					c_decor.f_StartLevel();

					break;

				}

				StartCoroutine ("IEWaitForNext");

			}

			// Задержка перед моментом активации следующего окна
			private IEnumerator IEWaitForNext(){

				yield return new WaitForSeconds (1.0f);

				C_Variable.mc_this.m_idStepLevel++;

				C_UIController.mc_this.f_ActivButton();

			}

			public float f_AddFingerWorkDecor(C_DecorMuve _decor){

				c_finger[_idFingerUsed].f_AddDecor(_decor);

				// The first piece gets -0.01, the second -0.02, and so on.
				_zPosDecor -= 0.01f;

				return _zPosDecor;
			}

			public void f_ClearWorkDecor(){
				c_finger[_idFingerUsed].f_ClearDecor();
			}
}
