/*
 * Animates one finger in and out and prepares its nail for painting. f_StartGame hides the nail,
 * applies the hand color and nail sprites, destroys any decor left from before and starts
 * IEMuveFinger. IEMuveFinger raises the finger along ac_muveFinger, then shows the nail, starts
 * C_Draw on it and records its position in the finger controller. IEDiactivFinger plays the curve
 * backwards and moves the attached decor under the controller's decor parent.
 */
using UnityEngine;
using System.Collections;

public class C_Finger : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт манупинуляции пальцем
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	
	[SerializeField]private GameObject mg_nail;//обьект ногтя
	[SerializeField]private Transform mt_nailTransform;//трансформ ногтя
	
	[SerializeField]private SpriteRenderer ms_fingerColorTail;//рендерер спрайта кисти
	[SerializeField]private SpriteRenderer ms_fingerColor;//рендерер спрайта цвета
	[SerializeField]private SpriteRenderer ms_fingerNail;//рендерер спрайта ногтя
	[SerializeField]private SpriteRenderer ms_fingerGlare;//рендерер спрайта свечения ногтя

	[SerializeField]private AnimationCurve ac_muveFinger;//анимационный массив

	private C_DecorMuve c_decorMuve;//текущий декор

	private PolygonCollider2D mp_collider;//поиигон коллайдер ногтя

	private Transform mt_trans;//родительский трансформ декора
	
	// Функция запуска игры для данного ногтя
	public void f_StartGame(int _idFinger){

		mg_nail.SetActive (false);

		ms_fingerColorTail.color = C_Variable.mc_this.mc_handColor;

		ms_fingerNail.sprite = C_SpriteNail.mc_this.f_SpriteColor (_idFinger) [1];

		ms_fingerGlare.sprite = C_SpriteNail.mc_this.f_SpriteColor (_idFinger) [2];

		mt_trans = transform;

		if (c_decorMuve != null) {
			c_decorMuve.f_Delited();
		}

		StartCoroutine ("IEMuveFinger", _idFinger);

	}

	IEnumerator IEMuveFinger(int _idFinger){

		// Цикл анимации медленого поднятия палица
		float _step = 0.0f;
		while (_step < 1) {
			
			// At 0.8 per second the rise takes about 1.25 s. Afterwards y is set to -1, whatever
			// the curve gives at the last step, which overshoots 1.
			_step += 0.8f * Time.deltaTime;

			mt_trans.localPosition = new Vector3(0,ac_muveFinger.Evaluate(_step),-5);

			yield return null;
		}

		mt_trans.localPosition = new Vector3 (0, -1, -5);

		mg_nail.SetActive (true);

		ms_fingerColor.sprite = C_SpriteNail.mc_this.f_SpriteColor (_idFinger) [0];

		C_Draw.mc_this.f_ActivDraw (_idFinger, mt_nailTransform);

		C_MG_FingerController.mc_this._nailPos = mt_nailTransform.position;

		// The collider is added once and reused whenever the finger is started again.
		if (mp_collider == null) {
			mp_collider = mg_nail.AddComponent<PolygonCollider2D>();
		}
	}
	
	// Процедура деактивации пальца
	public IEnumerator IEDiactivFinger(){

		// Stops dragging of the attached decor before the finger moves down.
		if (c_decorMuve != null) {
			c_decorMuve.f_OffDecor();
		}

		// Цикл анимации
		float _step = 1.0f;
		while (_step > 0) {
			
			_step -= 0.8f * Time.deltaTime;

			mt_trans.localPosition = new Vector3(0,ac_muveFinger.Evaluate(_step),-5);

			yield return null;
		}

		if (c_decorMuve != null) {
			// Keeps the decor's local position while moving it under the controller's parent for
			// this finger.
			c_decorMuve.f_SetNail(C_MG_FingerController.mc_this.f_GetTransformDecor());
		}

	}

	public void f_AddDecor(C_DecorMuve _decor){
		c_decorMuve = _decor;
	}

	public void f_ClearDecor(){
		if (c_decorMuve != null) {
			c_decorMuve.f_Delited();
		}
	}
}
