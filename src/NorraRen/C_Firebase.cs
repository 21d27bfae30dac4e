/*
 * Static f_Init, called by the manager at startup, runs the analytics setup step.
 */
using UnityEngine;


namespace NorraRen{
	public class C_Firebase : MonoBehaviour {


		public static void f_Init(){

			f_InitAnalytics ();
		}

		static void f_InitAnalytics(){
		}



	}
}
