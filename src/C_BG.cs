/*
 * Holds a set of background sprites and shows one of them by index. f_Init registers the first
 * instance as the shared mc_this.
 */
using UnityEngine;

public class C_BG : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт фона
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	
	[SerializeField]private Sprite[] ms_bgSprite;//массив фонов
	
	[SerializeField]public SpriteRenderer ms_bgSpriteRenderer;//фоновый спрайт рендерер

	public static C_BG mc_this;
	
	public void f_Init(){

		if (mc_this == null) {
				mc_this = this;
		}
	}
	
	// Функция установки фона
	public void f_SetBG(int _idSprite){
		
		// Throws if the index is outside the serialized sprite array.
		ms_bgSpriteRenderer.sprite = ms_bgSprite [_idSprite];
		
	}
}
