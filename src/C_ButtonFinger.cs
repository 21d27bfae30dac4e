/*
 * Animates a finger selection button and passes taps to the game manager. f_ActivFinger(true) sets
 * both target transforms to zero scale and starts a delayed grow animation. That animation then
 * hands over to an endless loop that swaps which transform grows and which shrinks.
 * f_ActivFinger(false) stops all coroutines and hides both targets. Scale values come from
 * functions on C_Variable, so C_Variable.mc_this must be set before the animation runs.
 */
using UnityEngine;
using System.Collections;

public class C_ButtonFinger : MonoBehaviour {

		/* ++++++++++++++++++++++++++++++++++++++++++++++ */
		// Скрипт кнопки пальца
		/* ++++++++++++++++++++++++++++++++++++++++++++++ */

		[SerializeField]private Transform[] mt_fingerTarget;//массив трансформа для анимации

		public int _idFinger; // id пальца


		// Функция иницилизации кнопки
		public void f_ActivFinger(bool _activ){
			
			// Both branches zero the two scales, so a new animation always starts from nothing.
			switch (_activ) {

				case false:

						StopAllCoroutines();

						mt_fingerTarget[0].localScale = new Vector3(0,0,1);
					
						mt_fingerTarget[1].localScale = new Vector3(0,0,1);

				break;

				case true:

						mt_fingerTarget[0].localScale = new Vector3(0,0,1);
						
						mt_fingerTarget[1].localScale = new Vector3(0,0,1);

						StartCoroutine("IEActivFinger");

				break;
			}
		}

		// анимация пальцев
		IEnumerator IEActivFinger(){

				// ждать перед анимацией
				yield return new WaitForSeconds(1.5f);

				// увелечение первого трансформа
				float _step = 0;
				// At 1.8 per second the step reaches 1 in about 0.56 s; at 60 fps each frame adds
				// 0.03.
				while (_step < 1) {
					_step += 1.8f*Time.deltaTime;
					mt_fingerTarget[0].localScale = new Vector3 (C_Variable.mc_this.f_ScaleFinger_0(_step), C_Variable.mc_this.f_ScaleFinger_0 (_step), 1);
					yield return null;
				}

				// запуск цикла бесконечной анимации
				StartCoroutine("IEReloadedFinger");
				
		}

		// Вариант цикла анимации бесконечной
		IEnumerator IEReloadedFinger(){

				// уменьшение первого трансформа
				float _step = 0;
				while (_step < 1) {
						_step += 1.8f*Time.deltaTime;
						mt_fingerTarget[0].localScale = new Vector3 (C_Variable.mc_this.f_ScaleFinger_1(_step), C_Variable.mc_this.f_ScaleFinger_1 (_step), 1);
						mt_fingerTarget[1].localScale = new Vector3 (C_Variable.mc_this.f_ScaleFinger_0(_step), C_Variable.mc_this.f_ScaleFinger_0 (_step), 1);
						yield return null;
				}

				// Увелечение второго трансфрма
				_step = 0;
				// This half mirrors the first with the two scale functions swapped between the
				// transforms. After it the coroutine starts itself again by name, so the cycle
				// runs until StopAllCoroutines is called.
				while (_step < 1) {
						_step += 1.8f*Time.deltaTime;
						mt_fingerTarget[1].localScale = new Vector3 (C_Variable.mc_this.f_ScaleFinger_1(_step), C_Variable.mc_this.f_ScaleFinger_1 (_step), 1);
						mt_fingerTarget[0].localScale = new Vector3 (C_Variable.mc_this.f_ScaleFinger_0(_step), C_Variable.mc_this.f_ScaleFinger_0 (_step), 1);
						yield return null;
				}

				// Рекурсия
				StartCoroutine("IEReloadedFinger");

		}
		
		void OnMouseDown(){

		// Taps are ignored while C_Variable reports the buttons as inactive.
		if (C_Variable.mc_this.m_activButton) {

			C_SaundMananger.mc_this.f_Clik(7);
			
			// The coroutine runs on the game manager, so StopAllCoroutines on this button does not
			// cancel it.
			C_GameMananger.mc_this.StartCoroutine ("IEChoiseFinger", _idFinger);

		}
			
	}
}
