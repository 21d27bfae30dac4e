/*
 * Drives the drawing plugin for the active nail. f_ActivDraw creates a fresh DrawPlagin and loads
 * the nail texture at a pixel position computed from the nail's world position. It then turns on
 * input handling, and Update forwards mouse down, drag and up to the plugin and switches the brush
 * sound loop on and off. The other public methods change tool mode (color, eraser, mask,
 * abstraction, ornament, sticker) by calling the plugin and updating m_idSaund, _starsUsed and
 * _activOrnament, so they need f_ActivDraw to have run first. f_DoneDraw drops the plugin and
 * stops input.
 */
using UnityEngine;

public class C_Draw : MonoBehaviour {
	
	[SerializeField]private Transform[] mt_transformNail;//трансформы ногтей для позиции!
	
	
	private Transform mt_nailTrans;

	private DrawPlagin drawPlagin;

	private bool m_abstraction;
	
	public bool m_activDraw;

	private bool _starsUsed;

	private bool _activOrnament;

	private int m_idAbstraction;

	/// <summary>
	/// Id of the looped sound played while drawing: 2 for brush and abstraction, 3 for mask, 4 for
	/// eraser.
	/// </summary>
	private int m_idSaund;

	public static C_Draw mc_this;
	
	public void f_Init(){
		
		 if(mc_this==null){
			mc_this = this;
		}
		
		f_DoneDraw();
		
	}
	
	public void f_ActivDraw(int _id, Transform _nailTrans){
		
		mt_nailTrans = _nailTrans;
		
		if(drawPlagin!=null){
			f_DoneDraw();
		}
		
		drawPlagin = new DrawPlagin();
		
		// Each activation resets the used color to the first palette entry.
		C_Variable.mc_this._usedColor = C_Variable.mc_this._color[0];
		
		drawPlagin.f_Start(C_Variable.mc_this._usedColor, 60, 5);
		
		// Doubling the world x of the right edge gives the visible width when the camera is
		// centred on x 0; the height is found the same way.
		float _widthScreen = (Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,0)).x)*2f;
		
		float _heightScreen = (Camera.main.ScreenToWorldPoint(new Vector2(0,Screen.height)).y)*2f;
		
		
		// Maps the nail's world position to screen pixels. With a width of 10 units and the nail
		// at x 1, the result is (1+5)/10*Screen.width, which is 0.6 of the screen width.
		float _xPos = ((mt_nailTrans.position.x+(_widthScreen/2))/_widthScreen)*Screen.width;
		
		float _yPos = ((mt_nailTrans.position.y+(_heightScreen/2))/_heightScreen)*Screen.height;
		
		
		// Bitmap coordinates use a reference height of 1280 pixels, so screen pixels are divided
		// by Screen.height/1280. On a screen 2560 pixels high, an x of 720 becomes 360 before half
		// the nail sprite width is subtracted.
		float _heightConvers = Screen.height/1280f;
		
		
		float _xBitmap = (_xPos/_heightConvers)-C_SpriteNail.mc_this.f_SpriteColor(_id)[0].rect.width/2;
		
		float _yBitmap = _yPos/_heightConvers;

		
		
		drawPlagin.f_AddBitmap((int)_xBitmap, (int)_yBitmap, C_SpriteNail.mc_this.f_NailDraw(_id).EncodeToPNG(), C_SpriteNail.mc_this.f_NailDraw(_id).GetNativeTexturePtr().ToInt32());
		
		drawPlagin.f_SetStars(C_SpriteNail.mc_this.mt_nailStar.EncodeToPNG());
		
		f_Diametr(60f);
		
		m_idSaund = 2;
		
		m_activDraw = true;
		
		_activOrnament = false;
		
		_starsUsed = false;
	}
	
	void Update(){
		
		if (m_activDraw) {
			
			Vector2 _posTouch = Input.mousePosition;

			if (Input.GetMouseButtonDown (0)) {

				drawPlagin.f_TouchDown (_posTouch.x, _posTouch.y);
				
			} else if (Input.GetMouseButton (0)) {

				// Outside ornament mode, the sound loops only while the pointer is above world y
				// -0.3 and stops at or below it.
				if(!_activOrnament)
				if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y > -0.3f) {

					C_SaundMananger.mc_this.f_SaundLoop (m_idSaund);

				}

				if(!_activOrnament)
				if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y <= -0.3f) {

					C_SaundMananger.mc_this.f_StopSaundLoop ();

				}

				drawPlagin.f_TouchDragg (_posTouch.x, _posTouch.y);
				
			} else if (Input.GetMouseButtonUp (0)) {
				
				// Releasing always stops the sound loop before the stroke ends.
				C_SaundMananger.mc_this.f_StopSaundLoop();
					
				drawPlagin.f_TouchUp(_posTouch.x, _posTouch.y);
				
			}
		}
	}

	// Функция смены цвета
	public void f_ChangeColor(bool _stars){

		C_SaundMananger.mc_this.f_Clik(6);

		// In ornament mode the color goes to the ornament and the star flag is left unchanged.
		if (_activOrnament) {

			drawPlagin.f_SetOrnamentColor (C_Variable.mc_this._usedColor);

		} else {

			_starsUsed = _stars;

			drawPlagin.f_SetColor (C_Variable.mc_this._usedColor, _stars);

		}

	}

	public void f_GetColor(){
		// Calls f_FillColor(0), then reapplies the current color and star flag to the brush.
		drawPlagin.f_FillColor (0);
		drawPlagin.f_SetColor(C_Variable.mc_this._usedColor, _starsUsed);
	}
	
	// Функция смены диаметра
	public void f_Diametr(float diametr){
		
		drawPlagin.f_SetStrokeWidth (diametr);
		
		drawPlagin.f_SetColor(C_Variable.mc_this._usedColor, _starsUsed);
	}
	
	// Функция установки ластика
	public void f_SetEraser(){
		
		C_SaundMananger.mc_this.f_StopSaundLoop ();

		C_SaundMananger.mc_this.f_Clik (6);

		m_idSaund = 4;
		
		drawPlagin.f_SetEraser ();
		
		drawPlagin.f_SetStrokeWidth (80f);
		
		drawPlagin.f_SetMask (false);
		
	}

	// Функция переключения кисти
	public void f_SetPaint(){

		C_SaundMananger.mc_this.f_StopSaundLoop ();

		m_idSaund = 2;

		if(m_abstraction){
			
			m_abstraction = false;
			
		}

		_activOrnament = false;

		// Returns to the plain brush, leaving ornament and abstraction modes, with the last color
		// and star flag.
		drawPlagin.f_SetColor (C_Variable.mc_this._usedColor, _starsUsed);

	}
	
	// Функция установки обстракции
	public void f_SetObstract(int _idObstract){
		
		C_SaundMananger.mc_this.f_Clik (6);

		C_SaundMananger.mc_this.f_StopSaundLoop ();

		m_idSaund = 2;

		m_idAbstraction =_idObstract;
		
		m_abstraction = true;
		
		drawPlagin.f_SetObstraction (C_SpriteNail.mc_this.f_TextureAbstract(m_idAbstraction).EncodeToPNG(), 60);
		
	}

	// Функция установки орнамента
	public void f_SetOrnament(int _idOrnament){

		C_SaundMananger.mc_this.f_Clik (6);


		_activOrnament = true;

		drawPlagin.f_SetOrnament(C_SpriteNail.mc_this.f_TextureOrnament(_idOrnament).EncodeToPNG(), true);

	}

	// Функция установки косметического орнмента
	public void f_SetOrnamentNext(int _idOrnament){
		
		C_SaundMananger.mc_this.f_Clik (6);

		_activOrnament = true;

		drawPlagin.f_SetOrnamentNext(C_SpriteNail.mc_this.f_TextureOrnament(_idOrnament).EncodeToPNG(), false);
		
	}
	
	// Функция сброса скрипта
	public void f_DoneDraw(){

		// Only drops the reference; f_ActivDraw calls this when a plugin already exists, before
		// creating a new one.
		drawPlagin = null;

		m_activDraw = false;

		_activOrnament = false;

	}
	
	// Функция активации маски
	public void f_Mask(bool _activ){

		C_SaundMananger.mc_this.f_StopSaundLoop ();

		drawPlagin.f_SetMask(_activ);
		
		// Mask mode switches to sound 3 and a width of 10. Turning the mask off keeps the current
		// width and sound id.
		if(_activ){

			m_idSaund = 3;

			drawPlagin.f_SetStrokeWidth(10f);

		}
		
	}

	// Функция установки наклейки
	public void f_SetNakleici(int _idNakleici, Vector2 _pos){

		float _heightConvers = Screen.height/1280f;

		// The x position is shifted left by half the sprite width; y uses the scaled position with
		// no offset.
		float _xBitmap = C_SpriteNail.mc_this.f_DecorSprite(_idNakleici).rect.width/2;

		float _yBitmap = C_SpriteNail.mc_this.f_DecorSprite(_idNakleici).rect.height/2;

		drawPlagin.f_SetNakleici(C_SpriteNail.mc_this.f_ReturnNakleici(_idNakleici).EncodeToPNG(),(int)((_pos.x/_heightConvers)-_xBitmap),(int)(_pos.y/_heightConvers));

	}

	// Функция очистки наклейки
	public void f_ClearNakleici(){
		
		drawPlagin.f_SetNakleiciClear(C_SpriteNail.mc_this.f_ReturnNakleici(28).EncodeToPNG());
		
	}

}
