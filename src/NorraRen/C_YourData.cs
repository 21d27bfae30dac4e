/*
 * Inspector-set ad configuration that f_Init publishes as the static mc_this; the manager calls
 * f_Init before passing these values to the Android plugin.
 */
using UnityEngine;

namespace NorraRen{

	public class C_YourData : MonoBehaviour {

		public static C_YourData mc_this;

		public PosBanner m_posBanner = PosBanner.down;

		public enum PosBanner {
			top,
			down
		};

		public int m_periodThroughWhichWeShowInter;

		public string[] m_admobBannerId = new string[]{};
		public string[] m_admobInterId = new string[]{};
		public string[] m_admobRewardId = new string[]{};



		public void f_Init(){

			mc_this = this;
		}



    }
}
