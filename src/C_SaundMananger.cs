using UnityEngine;

public class C_SaundMananger : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт звуков
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	// 2, 3 and 4 are the brush, mask and eraser loops; 6, 7 and 8 are clicks.
	[SerializeField]private AudioClip[] m_clip;//массив звуков

	[SerializeField]private AudioSource m_audioClik;//источник кликов

	[SerializeField]private AudioSource m_audioLoop;//источник петли

	public static C_SaundMananger mc_this;

	public void f_Init(){

		if (mc_this == null) {
				mc_this = this;
		}
	}

	// Функция клика
	public void f_Clik(int _id){
		m_audioClik.PlayOneShot(m_clip[_id]);
	}

	// Функция петли звука; C_Draw calls it every frame while drawing.
	public void f_SaundLoop(int _id){

		if (m_audioLoop.isPlaying && m_audioLoop.clip == m_clip[_id]) {
				return;
		}

		m_audioLoop.clip = m_clip[_id];

		m_audioLoop.Play();
	}

	public void f_StopSaundLoop(){
		m_audioLoop.Stop();
	}
}
