/*
 * A draggable decor piece that stays only where it is dropped onto a nail. f_ActivDecorMuve sets
 * its sprite, clears the finger's earlier decor and drops the piece at once. Each release calls
 * f_RayUp, which casts a ray from mt_ray. On a hit the piece is parented to the nail at a depth
 * supplied by the finger controller; otherwise the piece is destroyed. f_OffDecor and f_SetNail
 * are used when the finger leaves: they stop dragging and move the piece under another parent.
 */
using UnityEngine;

public class C_DecorMuve : MonoBehaviour {

	/* ++++++++++++++++++++++++++++++++++++++++++++++ */
	// Скрипт декора
	/* ++++++++++++++++++++++++++++++++++++++++++++++ */

	[SerializeField] private Transform mt_ray;//трансфом рэйка

	private SpriteRenderer ms_spriteRenderer;//спрайт рендер
	private Transform mt_trans;//трансформ

	private bool _activ;//активация мува

	private RaycastHit2D mr_hit;//луч

	// Функция активации  декор
	public void f_ActivDecorMuve(int _id){
		
		// выбор спрайта
		ms_spriteRenderer = GetComponent<SpriteRenderer> ();
		ms_spriteRenderer.sprite = C_SpriteNail.mc_this.f_DecorSprite(_id);
		
		// присвоение трансформа
		mt_trans = transform;
		
		_activ = true;

		C_MG_FingerController.mc_this.f_ClearWorkDecor ();
		
		C_SaundMananger.mc_this.f_Clik (6);
		
		f_RayUp ();
		
	}

	void OnMouseDown(){

		// Dragging can be turned back on only during step 6.
		if(C_Variable.mc_this.m_idStepLevel==6)_activ = true;

	}

	void OnMouseDrag(){
		if(_activ){
			// перемещение по позиции нажатия
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
			
			mousePos.z = mt_trans.position.z;
			
			// Keeps the piece 0.15 units above the pointer at its current depth.
			mt_trans.position = new Vector3 (mousePos.x, mousePos.y + 0.15f,mousePos.z);
		}
	}

	void OnMouseUp(){
	
		f_RayUp();
		
	}

	// Выстрел рэйка
	private void f_RayUp(){

		_activ = false;
		
		// Casts along +z for 1 unit against layer 8 only. A hit on another tag, or no hit at all,
		// destroys the piece.
		mr_hit = Physics2D.Raycast(mt_ray.position,Vector3.forward, 1, (1 << 8));
		
		if (mr_hit.collider!=null) {
			
			if(mr_hit.collider.CompareTag("Nail")){
				
				C_SaundMananger.mc_this.f_Clik(8);
				
				// установка трансфрма ногтя родительским
				mt_trans.parent = mr_hit.collider.transform;
				
				// With the nail at z 0 and the first decor on this finger, z is 0 - 0.2 - 0.01 =
				// -0.21. Each later piece sits 0.01 nearer.
				float _zPos = mr_hit.collider.transform.position.z - 0.2f + C_MG_FingerController.mc_this.f_AddFingerWorkDecor(this);

				mt_trans.position = new Vector3(mt_trans.position.x,mt_trans.position.y,_zPos);
				
			}else{
				
				Destroy(gameObject);
				
			}
		}else{
			
			Destroy(gameObject);
			
		}
	}

	// Функция релиза декора
	public void f_OffDecor(){

		_activ = false;

		GetComponent<BoxCollider> ().enabled = false;

	}

	// Функция установки родительского трансформа
	public void f_SetNail(Transform _parent){

		// Keeps the local position across the reparent, and resets scale and rotation.
		Vector3 _pos = mt_trans.localPosition;

		mt_trans.parent = _parent;

		mt_trans.localPosition = _pos;

		mt_trans.localScale = Vector3.one;

		mt_trans.localRotation = Quaternion.identity;

	}

	// Функция уничтожения декора
	public void f_Delited(){
		Destroy (gameObject);
	}

}
