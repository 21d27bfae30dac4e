/*
 * Animates the menu decoration with coroutines driven by AnimationCurves. f_StartGame launches
 * four at once: decorations, hearts and stickers each drop in one item at a time along their entry
 * curve, then switch to an endless idle loop that picks a random item each cycle, while the brush
 * swings forever. Every loop starts a new copy of itself by name after each pass, so only
 * f_DoneGame ends them. A pass whose step grows at rate r per second lasts about 1/r seconds.
 */
using System.Collections;
using UnityEngine;


public class C_MenyAnimation : MonoBehaviour {

	[SerializeField]
	private Transform[] mt_decoration;
	[SerializeField]
	private Transform[] mt_heart;
	[SerializeField]
	private Transform[] mt_stickers;
	[SerializeField]
	private Transform mt_brush;

	[SerializeField]
	private AnimationCurve ac_muveDecor;
	[SerializeField]
	private AnimationCurve ac_muveHeart;
	[SerializeField]
	private AnimationCurve ac_muveStick;

	[SerializeField]
	private AnimationCurve ac_workDecor;
	[SerializeField]
	private AnimationCurve ac_workHeart;
	[SerializeField]
	private AnimationCurve ac_workStick;
	[SerializeField]
	private AnimationCurve ac_workBrush;



	public void f_StartGame(){

		StartCoroutine ("IEStartDecor");
		StartCoroutine ("IEStartHeart");
		StartCoroutine ("IEStartStickers");
		StartCoroutine ("IEBrushWork");
	}

	IEnumerator IEBrushWork(){

		float _step = 0f;
		while(_step < 1f){

			// At 0.5 per second one brush swing lasts about 2 seconds.
			_step += 0.5f * Time.deltaTime;

			// The curve value is placed in the quaternion's z component with w held at 1; it is
			// not an angle in degrees.
			mt_brush.localRotation = new Quaternion (
				0f, 
				0f, 
				ac_workBrush.Evaluate (_step), 
				1f);

			yield return null;
		}
		StartCoroutine ("IEBrushWork");
	}

	IEnumerator IEStartDecor(){

		// Items move one after another, about 0.67 s each at rate 1.5; only y follows the curve, x
		// is kept and z is forced to 0.
		for(int i = 0; i < mt_decoration.Length; i ++){

			float _step = 0f;
			while(_step < 1f){

				_step += 1.5f * Time.deltaTime;

				mt_decoration[i].localPosition = new Vector3 (
					mt_decoration[i].localPosition.x, 
					ac_muveDecor.Evaluate (_step), 
					0f);

				yield return null;
			}
		}

		StartCoroutine ("IEWorkDecoration");
	}
	IEnumerator IEWorkDecoration(){

		// The int overload of Random.Range excludes the upper bound, so indexes run from 0 to
		// Length-1 and the same item can be picked twice in a row.
		int _randomDecor = Random.Range (0, mt_decoration.Length);
		float _step = 0f;
		while(_step < 1f){

			_step += 0.8f * Time.deltaTime;

			mt_decoration[_randomDecor].localPosition = new Vector3 (
				mt_decoration[_randomDecor].localPosition.x,
				ac_workDecor.Evaluate (_step),
				0f);

			yield return null;
		}
		StartCoroutine ("IEWorkDecoration");
	}

	IEnumerator IEStartHeart(){

		for(int i = 0; i < mt_heart.Length; i ++){

			float _step = 0f;
			while(_step < 1f){

				_step += 2f * Time.deltaTime;

				mt_heart[i].localPosition = new Vector3 (
					mt_heart[i].localPosition.x, 
					ac_muveHeart.Evaluate (_step), 
					0f);

				yield return null;
			}
		}
		StartCoroutine ("IEWorkHeart");
	}
	IEnumerator IEWorkHeart(){
		
		int _randomHeart = Random.Range (0, mt_heart.Length);

		float _step = 0f;
		while(_step < 1f){

			_step += 0.8f * Time.deltaTime;

			// x and y scale take the same curve value so the heart pulses evenly, while z stays 1.
			mt_heart[_randomHeart].localScale = new Vector3 (
				ac_workHeart.Evaluate (_step),
				ac_workHeart.Evaluate (_step),
				1f);

			yield return null;
		}
		StartCoroutine ("IEWorkHeart");
	}

	IEnumerator IEStartStickers(){

		// The curve's first two keys are rewritten at run time: stickers 0 to 5 travel from
		// sticker 0's current y to 0, and stickers from index 6 on from sticker 6's y to 0.13.
		// This needs at least seven stickers and a curve with at least two keys.
		ac_muveStick.MoveKey(0, new Keyframe(0f, mt_stickers[0].localPosition.y));
		ac_muveStick.MoveKey(1, new Keyframe(1f, 0f));

		// The first group is fixed at six stickers whatever the array length.
		for(int i = 0; i < 6; i ++){

			float _step = 0f;

			while(_step < 1f){

				_step += 2.5f * Time.deltaTime;

				mt_stickers[i].localPosition = new Vector3 (
					mt_stickers[i].localPosition.x, 
					ac_muveStick.Evaluate (_step), 
					0f);

				yield return null;
			}
		}


		ac_muveStick.MoveKey( 0, new Keyframe(0f, mt_stickers[6].localPosition.y) );
		ac_muveStick.MoveKey(1, new Keyframe(1f, 0.13f));

		for(int i = 6; i < mt_stickers.Length; i ++){

			float _step = 0f; 

			while (_step < 1f) {

				_step += 2.5f * Time.deltaTime;

				mt_stickers[i].localPosition = new Vector3 (
					mt_stickers[i].localPosition.x,
					ac_muveStick.Evaluate (_step), 
					0f);

				yield return null;
			}
		}

		StartCoroutine ("IEWorkStickers");
	}
	IEnumerator IEWorkStickers(){
		
		int _randomStick = Random.Range (0, mt_stickers.Length);

		float _step = 0f;

		while(_step < 1f){

			_step += 0.8f * Time.deltaTime;

			mt_stickers[_randomStick].localRotation = new Quaternion (0f, 0f, ac_workStick.Evaluate (_step), 1f);

			yield return null;
		}
		StartCoroutine ("IEWorkStickers");
	}
		
	public void f_DoneGame(){

		// Stops every coroutine on this component, including the self-restarting loops; the
		// transforms stay where the last frame left them.
		StopAllCoroutines ();
	}
}
