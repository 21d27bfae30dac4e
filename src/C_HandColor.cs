/*
 * Applies a hand color by index to this sprite and stores it in C_Variable, where fingers read it
 * when a game starts. f_Init must run first to get the renderer.
 */
using UnityEngine;

public class C_HandColor : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт цвета кисти
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField]private Color[] mc_handColor;//массив цветов
	
	private SpriteRenderer ms_handSpriteRenderer;//спрайт рендер кисти

	public static C_HandColor mc_this;
	
	public void f_Init(){
		
		if(mc_this==null){
			mc_this = this;
		}
		
		ms_handSpriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Функция установки цвета кисти
	public void f_ChoiseColorHand(int _id){
		ms_handSpriteRenderer.color = mc_handColor[_id];

		C_Variable.mc_this.mc_handColor = mc_handColor [_id];
	}
}
