/*
 * Spawns and tracks the decor piece placed on the current nail, and shows the sticker object.
 * f_StartLevel registers the shared instance, parks the sticker at y -3 and forgets the current
 * decor. f_SetDecor clones the decor template and destroys the piece placed before it.
 * f_SetNakleici brings the sticker to y 0 and hands it the id.
 */
using UnityEngine;

public class C_Decor : MonoBehaviour {
		
		/* ++++++++++++++++++++++++++++++++++++++++++++++ */
		// Скрипт подвязывания декорций к ногтям
		/* ++++++++++++++++++++++++++++++++++++++++++++++ */
		
		[SerializeField]private GameObject mg_decor;//декор
		
		[SerializeField]private GameObject mg_nakleici;//наклейка
		
		private C_DecorMuve mc_usedDecor;//текущий декор
		
		public static C_Decor mc_this;

		// Функция запуска уровня
		public void f_StartLevel() {

				mg_nakleici.transform.localPosition = new Vector3 (0,-3,mg_nakleici.transform.localPosition.z);

				if (mc_this == null) {
						mc_this = this;
				}
				if (mc_usedDecor != null) {
						mc_usedDecor = null;
				}
		}
		
		// Функция установки декора
		public void f_SetDecor(int _id){

				mg_nakleici.transform.localPosition = new Vector3 (0,-3,mg_nakleici.transform.localPosition.z);

				// The clone starts at the world origin. f_ActivDecorMuve immediately raycasts from
				// the clone's ray point and destroys the clone if no nail is under it.
				GameObject _decor = Instantiate (mg_decor, Vector3.zero, Quaternion.identity);

				_decor.SetActive (true);

				_decor.GetComponent<C_DecorMuve>().f_ActivDecorMuve (_id);

				if (mc_usedDecor != null) {
						mc_usedDecor.f_Delited ();
				}

				mc_usedDecor = _decor.GetComponent<C_DecorMuve> ();
		}
		
		// Функция установки наклейки
		public void f_SetNakleici(int _id){
				
				mg_nakleici.transform.localPosition = new Vector3 (0,0,mg_nakleici.transform.localPosition.z);
				
				mg_nakleici.SetActive (true);
				
				mg_nakleici.GetComponent<C_Nakleici>().f_ActivDecorMuve (_id);
				
		}

}
