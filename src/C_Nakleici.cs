/*
 * A sticker that can be dragged onto the nail and is then painted into the drawing. Each drop,
 * including the first one from f_ActivDecorMuve, casts a ray at the sticker's position. Over a
 * Nail it passes the screen point to C_Draw.f_SetNakleici and hides the sprite; otherwise the
 * sticker returns to x 0, y -3. Picking it up again during step 5 clears the stamped sticker and
 * shows the sprite.
 */
using UnityEngine;

public class C_Nakleici : MonoBehaviour {

	private SpriteRenderer ms_spriteRenderer;//спрайт рендер
	
	private Transform mt_trans;//трансформ
	
	private bool _activ;//активация мува
	
	private RaycastHit2D mr_hit;//луч
	
	private int m_id;
	
	// Функция активации  декор
	public void f_ActivDecorMuve(int _id){
		
		m_id = _id;
		
		// выбор спрайта
		ms_spriteRenderer = GetComponent<SpriteRenderer>();
		ms_spriteRenderer.sprite = C_SpriteNail.mc_this.f_DecorSprite(_id);
		
		ms_spriteRenderer.enabled = true;
		
		// присвоение трансформа
		mt_trans = transform;
		
		_activ = true;
		
		C_Draw.mc_this.f_ClearNakleici();
		
		C_SaundMananger.mc_this.f_Clik (6);
		
		f_RayUp(Camera.main.WorldToScreenPoint(mt_trans.position));
	}
	
	void OnMouseDown(){
		
		if(C_Variable.mc_this.m_idStepLevel==5){
			ms_spriteRenderer.enabled = true;

			C_Draw.mc_this.f_ClearNakleici();

			_activ = true;
		}
		
	}
	
	void OnMouseDrag(){
		if(_activ){
			// перемещение по позиции нажатия
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
			
			mousePos.z = mt_trans.position.z;
			
			mt_trans.position = new Vector3 (mousePos.x, mousePos.y + 0.15f,mousePos.z);
		}
	}
	
	void OnMouseUp(){
		
		f_RayUp(Camera.main.WorldToScreenPoint(mt_trans.position));
		
	}
	
	// Выстрел рэйка
	private void f_RayUp(Vector2 _pos){
		
		_activ = false;
		
		// Unlike the decor ray, this one has no layer mask and no distance limit.
		mr_hit = Physics2D.Raycast(mt_trans.position,Vector3.forward);
		
		if (mr_hit.collider!=null) {
			
			if(mr_hit.collider.CompareTag("Nail")){
				
				C_SaundMananger.mc_this.f_Clik(8);
				
				C_Draw.mc_this.f_SetNakleici(m_id, _pos);
				
				ms_spriteRenderer.enabled = false;
				
			}else{
				
				mt_trans.position = new Vector3(0,-3,mt_trans.position.z);
				
			}
		}else{
			
			mt_trans.position = new Vector3(0,-3,mt_trans.position.z);
			
		}
	}
}
