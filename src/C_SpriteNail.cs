using UnityEngine;

public class C_SpriteNail : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт спрайтов и текстур ногтей
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField]private Sprite[] ms_colorLayer;//спрайты слоя цвета, показывают текстуру рисования

	[SerializeField]private Sprite[] ms_nail;//спрайты ногтей

	[SerializeField]private Sprite[] ms_glare;//спрайты свечения

	[SerializeField]private Texture2D[] mt_nailDraw;//текстуры рисования ногтей

	public Texture2D mt_nailStar;//текстура звезд

	[SerializeField]private Texture2D[] mt_abstract;//текстуры абстракций

	[SerializeField]private Texture2D[] mt_ornament;//текстуры орнаментов

	[SerializeField]private Sprite[] ms_decor;//спрайты декора и наклеек

	[SerializeField]private Texture2D[] mt_nakleici;//текстуры наклеек

	public static C_SpriteNail mc_this;

	public void f_Init(){

		// Only the first instance to call this becomes mc_this. Later calls leave it unchanged.
		if (mc_this == null) {
				mc_this = this;
		}
	}

	// The finger's three sprites: painted colour layer, nail, glare.
	public Sprite[] f_SpriteColor(int _id){
		// All three arrays are indexed by finger, so each needs an entry for _id. The result is a
		// fresh array on every call.
		return new Sprite[]{ ms_colorLayer[_id], ms_nail[_id], ms_glare[_id] };
	}

	public Texture2D f_NailDraw(int _id){
		// This is the texture that colour-layer sprite _id shows, so painting into it changes that
		// sprite.
		return mt_nailDraw[_id];
	}

	public Texture2D f_TextureAbstract(int _id){
		return mt_abstract[_id];
	}

	public Texture2D f_TextureOrnament(int _id){
		return mt_ornament[_id];
	}

	public Sprite f_DecorSprite(int _id){
		return ms_decor[_id];
	}

	public Texture2D f_ReturnNakleici(int _id){
		// Index 28 is the fully transparent one.
		return mt_nakleici[_id];
	}
}
