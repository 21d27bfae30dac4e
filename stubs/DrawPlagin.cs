// DrawPlagin: a small working replacement for the studio's Android drawing plugin, which can't be
// had. It paints the nail bitmap for real with SkiaSharp and, after each call that changes the
// picture, writes nail, paint and stickers into the Texture2D whose GetNativeTexturePtr() id it
// was given. Its space is C_Draw's: screen pixels divided by Screen.height / 1280.
using SkiaSharp;
using UnityEngine;

public class DrawPlagin {

	SKBitmap m_nail, m_paint, m_stickers, m_beforeOrnament;
	Texture2D m_texture;
	int m_left, m_middle;
	SKPoint m_last;
	SKColor m_color, m_ornamentColor;
	float m_width;
	bool m_eraser, m_mask, m_ornamentByTouch;
	SKBitmap m_stars, m_image, m_ornament;
	float m_imageScale;
	bool m_imageTinted;

	static SKColor f_Sk(Color c) => new SKColor((byte)(c.r * 255 + 0.5f), (byte)(c.g * 255 + 0.5f), (byte)(c.b * 255 + 0.5f), (byte)(c.a * 255 + 0.5f));

	SKBitmap f_Layer() {
		var layer = new SKBitmap(m_nail.Width, m_nail.Height);
		layer.Erase(SKColors.Transparent);
		return layer;
	}

	public void f_Start(Color color, int width, int _) {
		m_color = m_ornamentColor = f_Sk(color);
		m_width = width;
	}

	/// <summary>The PNG is the canvas; x is its left edge and y its middle row.</summary>
	public void f_AddBitmap(int x, int y, byte[] png, int texture) {
		m_nail = Texture2D.Decode(png);
		m_paint = f_Layer();
		m_stickers = f_Layer();
		m_left = x;
		m_middle = y;
		m_texture = Texture2D.s_byPtr[texture];
		f_Show();
	}

	public void f_SetStars(byte[] png) => m_stars = Texture2D.Decode(png);

	/// <summary>A plain brush, or the star image in that colour; it ends the eraser and any pattern.</summary>
	public void f_SetColor(Color color, bool stars) {
		m_color = f_Sk(color);
		m_eraser = m_ornamentByTouch = false;
		f_Image(stars ? m_stars : null, 1, true);
	}

	public void f_SetStrokeWidth(float width) => m_width = width;

	public void f_SetEraser() { m_eraser = true; m_image = null; }

	public void f_SetMask(bool activ) => m_mask = activ;

	/// <summary>Strokes of that width paint the image as a tiled pattern.</summary>
	public void f_SetObstraction(byte[] png, int width) {
		m_eraser = m_ornamentByTouch = false;
		m_width = width;
		f_Image(Texture2D.Decode(png), 1, false);
	}

	public void f_SetOrnamentNext(byte[] png, bool byTouch) => f_SetOrnament(png, byTouch);

	/// <summary>By touch, strokes paint the ornament; otherwise it is laid over the whole nail at once.</summary>
	public void f_SetOrnament(byte[] png, bool byTouch) {
		m_ornament = Texture2D.Decode(png);
		m_eraser = false;
		m_ornamentByTouch = byTouch;
		m_beforeOrnament = null;
		if (byTouch) {
			f_Image(m_ornament, m_nail.Width / (float)m_ornament.Width, true);
		} else {
			m_beforeOrnament = m_paint.Copy();
			f_LayOrnament();
		}
	}

	/// <summary>An ornament laid at once is laid again in the new colour.</summary>
	public void f_SetOrnamentColor(Color color) {
		m_ornamentColor = f_Sk(color);
		if (m_beforeOrnament != null) f_LayOrnament();
	}

	void f_LayOrnament() {
		m_paint = m_beforeOrnament.Copy();
		using SKBitmap layer = f_Layer();
		using (var canvas = new SKCanvas(layer))
		using (var paint = new SKPaint { ColorFilter = SKColorFilter.CreateBlendMode(m_ornamentColor, SKBlendMode.SrcIn) })
			canvas.DrawBitmap(m_ornament, new SKRect(0, 0, layer.Width, layer.Height), paint);
		f_Lay(layer, true);
	}

	void f_Image(SKBitmap image, float scale, bool tinted) {
		m_image = image;
		m_imageScale = scale;
		m_imageTinted = tinted;
	}

	/// <summary>Fills the paint with that colour (0 clears it).</summary>
	public void f_FillColor(int argb) {
		m_paint.Erase(new SKColor((uint)argb));
		f_Show();
	}

	SKPoint f_Point(float x, float y) {
		float k = Screen.height / 1280f;
		return new SKPoint(x / k - m_left, m_middle - y / k + m_nail.Height / 2f);
	}

	public void f_TouchDown(float x, float y) {
		m_last = f_Point(x, y);
		f_Stroke(m_last);
	}

	public void f_TouchDragg(float x, float y) => f_Stroke(f_Point(x, y));

	public void f_TouchUp(float x, float y) => f_Stroke(f_Point(x, y));

	/// <summary>A stroke from the last point to this one, with round ends, in the current mode.</summary>
	void f_Stroke(SKPoint to) {
		using SKBitmap layer = f_Layer();
		SKColor color = m_ornamentByTouch ? m_ornamentColor : m_color;
		using (var canvas = new SKCanvas(layer))
		using (var paint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeCap = SKStrokeCap.Round, StrokeWidth = m_width, Color = color }) {
			if (m_image != null) {
				paint.Shader = SKShader.CreateBitmap(m_image, SKShaderTileMode.Repeat, SKShaderTileMode.Repeat, SKMatrix.CreateScale(m_imageScale, m_imageScale));
				if (m_imageTinted) paint.ColorFilter = SKColorFilter.CreateBlendMode(color, SKBlendMode.SrcIn);
			}
			canvas.DrawLine(m_last, to, paint);
		}
		m_last = to;
		f_Lay(layer, m_mask);
	}

	/// <summary>Puts a layer on the paint (the eraser takes it away), on the nail's opaque pixels
	/// only when masked.</summary>
	void f_Lay(SKBitmap layer, bool mask) {
		if (mask)
			using (var canvas = new SKCanvas(layer))
			using (var paint = new SKPaint { BlendMode = SKBlendMode.DstIn })
				canvas.DrawBitmap(m_nail, 0, 0, paint);
		using (var canvas = new SKCanvas(m_paint))
		using (var paint = new SKPaint { BlendMode = m_eraser ? SKBlendMode.DstOut : SKBlendMode.SrcOver })
			canvas.DrawBitmap(layer, 0, 0, paint);
		f_Show();
	}

	/// <summary>Stamps a sticker above the paint, x its left edge and y its middle row.</summary>
	public void f_SetNakleici(byte[] png, int x, int y) {
		using SKBitmap sticker = Texture2D.Decode(png);
		using (var canvas = new SKCanvas(m_stickers))
			canvas.DrawBitmap(sticker, x - m_left, m_middle - y + (m_nail.Height - sticker.Height) / 2f);
		f_Show();
	}

	/// <summary>The sticker layer becomes that image alone.</summary>
	public void f_SetNakleiciClear(byte[] png) {
		m_stickers.Erase(SKColors.Transparent);
		using SKBitmap sticker = Texture2D.Decode(png);
		using (var canvas = new SKCanvas(m_stickers))
			canvas.DrawBitmap(sticker, new SKRect(0, 0, m_stickers.Width, m_stickers.Height));
		f_Show();
	}

	void f_Show() {
		using var canvas = new SKCanvas(m_texture.m_bitmap);
		canvas.Clear();
		canvas.DrawBitmap(m_nail, 0, 0);
		canvas.DrawBitmap(m_paint, 0, 0);
		canvas.DrawBitmap(m_stickers, 0, 0);
	}
}
