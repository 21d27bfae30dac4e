using UnityEngine;

/// <summary>
/// Forwards ornament requests to C_Draw.
/// </summary>
public class C_Ornament : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт необходимости установки орнамента
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	// Функция установки орнамента
	public void f_SetOrnament(int _id){

		C_Draw.mc_this.f_SetOrnament (_id);

	}

	// Функция установки орнамента для косметики
	public void f_SetOrnamentNext(int _id){
		
		C_Draw.mc_this.f_SetOrnamentNext (_id);
		
	}
}
