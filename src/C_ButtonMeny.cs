using UnityEngine;

/// <summary>
/// A menu button: shown and hidden by C_MG_Meny.
/// </summary>
public class C_ButtonMeny : MonoBehaviour {

	public void f_ActivButton(){
		gameObject.SetActive(true);
	}

	public void f_DiactivButton(){
		gameObject.SetActive(false);
	}
}
