/*
 * Logs any string passed to f_OnUnity, prefixed with an arrow.
 */
using UnityEngine;

public class C_CallbackOnUnity : MonoBehaviour {

	public void f_OnUnity(string _data){
		print ("f_OnUnity ->" + _data);
	}
	
}
