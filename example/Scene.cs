/*
 * Builds the game's scene in code: it sets the screen and app fields, then creates each GameObject
 * with its sprite, collider and script, and fills the scripts' serialized fields by reflection.
 * Obj makes and places objects, Art makes sprites, Curve and Many build curves and arrays, and Add
 * attaches a script and sets its fields by name. Panels, menu buttons and templates start inactive
 * until the scripts show them.
 */
using System;
using System.Linq;
using System.Reflection;
using NorraRen;
using SkiaSharp;
using UnityEngine;

/// <summary>
/// The game's scene, built in code as Unity would load it: every object that the scripts' fields
/// and finds name, each field filled as the Inspector would. Art is a blank placeholder. The camera
/// shows 100 pixels a unit, so screen (x, y) is world (x / 100 - 3.6, y / 100 - 6.4).
/// </summary>
public static class Scene {

	/// <summary>
	/// C_Variable._color receives these colours, and C_SetColorButton indexes them with its colour
	/// id, so ids run 0 to 3.
	/// </summary>
	public static readonly Color[] Palette = { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 0.5f, 0), new Color(1, 1, 0) };

	/// <summary>
	/// Finds the field by name on the object's own type, public or private. A misspelt name makes
	/// GetField return null, and the call then throws.
	/// </summary>
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

	/// <summary>
	/// Fields come as name, value pairs: Add&lt;C_Variable&gt;(g, "_color", Palette) sets _color.
	/// An odd count fails.
	/// </summary>
	static T Add<T>(GameObject g, params object[] fields) where T : Component {
		T c = g.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
		return c;
	}

	/// <summary>
	/// With no texture, a blank w by h texture is made; the pivot is the centre.
	/// </summary>
	static Sprite Art(string name, int w, int h, Texture2D texture = null) {
		Sprite s = Sprite.Create(texture ?? new Texture2D(w, h), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	static GameObject Obj(string name, Transform parent, float x, float y, float z = 0, Sprite sprite = null, bool tap = false, bool active = true) {
		var g = new GameObject(name);
		// The parent is set first, so x, y and z are relative to it.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		if (sprite != null) g.AddComponent<SpriteRenderer>().sprite = sprite;
		// tap adds the collider that OnMouseDown handlers need.
		if (tap) g.AddComponent<BoxCollider>();
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Time and value alternate: Curve(0, -8, 1, -1) gives keys (0, -8) and (1, -1). A trailing odd
	/// number is dropped.
	/// </summary>
	static AnimationCurve Curve(params float[] timeValue) =>
		new AnimationCurve(Enumerable.Range(0, timeValue.Length / 2).Select(i => new Keyframe(timeValue[2 * i], timeValue[2 * i + 1])).ToArray());

	/// <summary>
	/// make runs for 0 to n - 1 in order, so its side effects happen in that order too.
	/// </summary>
	static T[] Many<T>(int n, Func<int, T> make) => Enumerable.Range(0, n).Select(make).ToArray();

	public static void Build() {
		PlayerLoop.Reset();
		Screen.width = 720;
		Screen.height = 1280;
		Application.bundleIdentifier = "com.example.nailart";
		Application.version = "1.0";
		// orthographicSize is half the visible height: 2 × 6.4 units at 100 pixels a unit give the
		// 1280-pixel screen.
		Add<Camera>(Obj("Main Camera", null, 0, 0, -10), "orthographicSize", 6.4f);

		GameObject bg = Obj("BG", null, 0, 0, 10, Art("bg0", 720, 1280));
		Add<C_BG>(bg, "ms_bgSprite", Many(3, i => Art("bg" + i, 720, 1280)), "ms_bgSpriteRenderer", bg.GetComponent<SpriteRenderer>());
		Color[] hands = { new Color(1, 0.8f, 0.7f), new Color(0.6f, 0.4f, 0.3f), new Color(0.9f, 0.7f, 0.5f) };
		Add<C_HandColor>(Obj("Hand", null, 0, -4, 8, Art("hand", 600, 500)), "mc_handColor", hands);

		// ac_scaleFinger_0 rises from 0 to 1, and ac_scaleFinger_1 falls from 1 to 0.7, between
		// times 0 and 1.
		Add<C_Variable>(Obj("Variable", null, 0, 0), "_color", Palette, "mc_handColor", hands[0],
			"ac_scaleFinger_0", Curve(0, 0, 1, 1), "ac_scaleFinger_1", Curve(0, 1, 1, 0.7f));
		GameObject sound = Obj("SaundMananger", null, 0, 0);
		// A clip's place in this list is the index that f_Clik and f_SaundLoop receive.
		string[] clips = { "clip0", "clip1", "brush", "mask", "eraser", "clip5", "click", "click_finger", "click_drop" };
		Add<C_SaundMananger>(sound, "m_clip", clips.Select(n => new AudioClip { name = n }).ToArray(),
			"m_audioClik", sound.AddComponent<AudioSource>(), "m_audioLoop", sound.AddComponent<AudioSource>());

		// There is one drawing texture per finger. Colour-layer sprite i is built on nailDraw[i],
		// so drawing into that texture shows on that sprite.
		Texture2D[] nailDraw = Many(5, i => new Texture2D(120, 160));
		Texture2D ornament = new Texture2D(120, 160), empty = new Texture2D(60, 60);
		// empty gets a fully transparent 60 by 60 PNG.
		using (var clear = new SKBitmap(60, 60)) {
			clear.Erase(SKColors.Transparent);
			empty.LoadImage(clear.Encode(SKEncodedImageFormat.Png, 100).ToArray());
		}
		// There are five of each per finger, and one ornament texture is shared by all 45 slots.
		// Sticker 28 is the transparent one.
		Add<C_SpriteNail>(Obj("SpriteNail", null, 0, 0),
			"ms_colorLayer", Many(5, i => Art("nailColor" + i, 120, 160, nailDraw[i])), "mt_nailDraw", nailDraw,
			"ms_nail", Many(5, i => Art("nail" + i, 120, 160)), "ms_glare", Many(5, i => Art("glare" + i, 120, 160)),
			"mt_nailStar", new Texture2D(16, 16), "mt_abstract", new[] { new Texture2D(32, 32) },
			"mt_ornament", Many(45, i => ornament), "ms_decor", Many(29, i => Art("decor" + i, 60, 60)),
			"mt_nakleici", Many(29, i => i == 28 ? empty : new Texture2D(60, 60)));

		// The game's UI: lacquer and star-lacquer colour buttons, the tools and their panel buttons.
		GameObject colors = Obj("ColorPanel", null, 0, 0, -2, active: false), tools = Obj("ToolPanel", null, 0, 0, -2, active: false);
		// Lacquer buttons sit at x 3 and star buttons at x 2.2, from y 3 down in steps of 0.8.
		C_SetColorButton[] lack = Many(4, i => Add<C_SetColorButton>(Obj("Lack" + i, colors.transform, 3, 3 - 0.8f * i, 0, Art("colorButton", 60, 60), true)));
		C_SetColorButton[] stars = Many(4, i => Add<C_SetColorButton>(Obj("LackStars" + i, colors.transform, 2.2f, 3 - 0.8f * i, 0, Art("starButton", 60, 60), true), "m_stars", true));
		Add<C_UIController>(Obj("UIController", null, 0, 0), "mg_ui", new[] { colors, tools });
		string[] toolNames = { "Brush", "Abstraction", "MaskBrush", "Eraser" };
		RectTransform[] toolTransforms = Many(4, i => {
			// Passing typeof(RectTransform) makes the transform a RectTransform, which the cast
			// below needs.
			var g = new GameObject(toolNames[i], typeof(RectTransform));
			g.transform.parent = tools.transform;
			return (RectTransform)g.transform;
		});
		C_Instrument instrument = Add<C_Instrument>(Obj("Instrument", null, 0, 0), "mt_transform", toolTransforms, "ac_muveBrush", Curve(0, 0, 1, 20),
			"c_buttonPanelBrush", Many(2, i => Add<C_ButtonPanelBrush>(Obj("PanelBrush" + i, tools.transform, -3, -2 - 0.8f * i, 0, Art("panelBrush", 60, 60)))));

		// The fingers rise to put their nail at the world's origin; each decoration stays on the hand.
		GameObject fingers = Obj("Fingers", null, 0, 0, 5);
		GameObject[] fingerObjects = new GameObject[5];
		C_Finger[] fingerScripts = Many(5, i => {
			// Fingers is at z 5, so local z -5 is world z 0. A finger at y -1, where ac_muveFinger
			// ends, puts its nail one unit higher, at y 0.
			GameObject finger = fingerObjects[i] = Obj("Finger" + i, fingers.transform, 0, -8, -5);
			SpriteRenderer tail = Obj("FingerTail" + i, finger.transform, 0, -2, 0.5f, Art("finger", 160, 400)).GetComponent<SpriteRenderer>();
			GameObject nail = Obj("Nail" + i, finger.transform, 0, 1, 0, Art("nail", 120, 160));
			nail.tag = "Nail";
			nail.layer = 8;
			// The colour layer and the glare are 0.01 and 0.02 nearer the camera than the nail.
			return Add<C_Finger>(finger, "mg_nail", nail, "mt_nailTransform", nail.transform, "ms_fingerColorTail", tail,
				"ms_fingerNail", nail.GetComponent<SpriteRenderer>(), "ac_muveFinger", Curve(0, -8, 1, -1),
				"ms_fingerColor", Obj("NailColor" + i, nail.transform, 0, 0, -0.01f, Art("nailColor", 120, 160)).GetComponent<SpriteRenderer>(),
				"ms_fingerGlare", Obj("NailGlare" + i, nail.transform, 0, 0, -0.02f, Art("glare", 120, 160)).GetComponent<SpriteRenderer>());
		});
		// C_Draw gets each finger's own transform, not the nail's, in finger order.
		Add<C_Draw>(Obj("Draw", null, 0, 0), "mt_transformNail", fingerScripts.Select(f => f.transform).ToArray());

		GameObject decor = Obj("Decor", null, 0, 0);
		// The template is inactive, so finds skip it, and copies made from it keep that inactive
		// state.
		GameObject template = Obj("DecorTemplate", null, 0, 0, 0, active: false);
		template.AddComponent<SpriteRenderer>();
		template.AddComponent<BoxCollider>();
		// Instantiate repoints a copy's mt_ray at that copy's own Ray child.
		Add<C_DecorMuve>(template, "mt_ray", Obj("Ray", template.transform, 0, 0).transform);
		GameObject sticker = Obj("Sticker", decor.transform, 0, -3, -0.1f, active: false);
		sticker.AddComponent<SpriteRenderer>();
		sticker.AddComponent<BoxCollider>();
		sticker.AddComponent<C_Nakleici>();

		GameObject ornamentPanel = Obj("OrnamentPanel", null, 0, 0, -2, active: false);
		// C_Decor's mg_decor holds the template, while this script's mg_decor holds the decor
		// panel. The five decor parents are 1.2 apart starting at x -2.4, in the same columns as
		// the hotspots.
		Add<C_MG_FingerController>(Obj("FingerController", null, 0, 0),
			"c_finger", fingerScripts, "mg_fingers", fingerObjects,
			"c_ornament", Obj("Ornament", null, 0, 0).AddComponent<C_Ornament>(),
			"c_decor", Add<C_Decor>(decor, "mg_decor", template, "mg_nakleici", sticker), "c_instrument", instrument,
			"mt_decorParent", Many(5, i => Obj("DecorParent" + i, null, -2.4f + 1.2f * i, -2.5f, 6).transform),
			"mg_ornament", ornamentPanel, "mg_decor", Obj("DecorPanel", null, 0, -4.5f, -2, Art("decorPanel", 600, 120), active: false),
			"c_colorLack", lack, "c_colorLackStars", stars,
			"c_colorOrnament", Many(4, i => Add<C_SetColorButton>(Obj("OrnamentColor" + i, ornamentPanel.transform, 3, -1 - 0.8f * i, 0, Art("ornamentButton", 60, 60), true))));

		// The finger hotspots pulse along the bottom of the screen, below the SDK's test buttons.
		Add<C_GameMananger>(Obj("GameMananger", null, 0, 0), "c_buttonFinger", Many(5, i => {
			// Scale 0 hides the hotspot and its ring until they are scaled up.
			GameObject spot = Obj("ButtonFinger" + i, null, -2.4f + 1.2f * i, -5.5f, -3, Art("hotspot", 80, 80), true);
			spot.transform.localScale = new Vector3(0, 0, 1);
			GameObject ring = Obj("Ring" + i, spot.transform, 0, 0, 0.1f, Art("ring", 100, 100));
			ring.transform.localScale = new Vector3(0, 0, 1);
			return Add<C_ButtonFinger>(spot, "mt_fingerTarget", new[] { spot.transform, ring.transform }, "_idFinger", i);
		}));

		// The main menu: its background, corner anchors, decorations, hearts, stickers, brush and buttons.
		GameObject meny = Obj("Meny", null, 0, 0), menyBG = Obj("MenyBG", meny.transform, 0, 0, 2, Art("menyBG", 720, 1280), active: false);
		Transform left = Obj("LeftAnchor", menyBG.transform, 0, 0, 0).transform, right = Obj("RightAnchor", menyBG.transform, 0, 0, 0).transform;
		GameObject stickers = Obj("MenyStickers", menyBG.transform, 0, -5.8f, -1);
		// Each ac_work curve starts and ends at the same value, and each ac_muve curve starts at
		// -3.
		Add<C_MenyAnimation>(meny,
			"mt_decoration", Many(3, i => Obj("MenyDecor" + i, left, 0.8f + 1.2f * i, -3, 0, Art("menyDecor", 100, 100)).transform),
			"mt_heart", Many(3, i => Obj("Heart" + i, right, -0.6f - 0.8f * i, -3, 0, Art("heart", 60, 60)).transform),
			"mt_stickers", Many(8, i => Obj("MenySticker" + i, stickers.transform, -3.2f + 0.9f * i, -3, 0, Art("menySticker", 60, 60)).transform),
			"mt_brush", Obj("MenyBrush", menyBG.transform, -1.5f, -1, -1, Art("menyBrush", 80, 300)).transform,
			"ac_muveDecor", Curve(0, -3, 1, -1), "ac_muveHeart", Curve(0, -3, 1, -1.2f), "ac_muveStick", Curve(0, -3, 1, 0),
			"ac_workDecor", Curve(0, -1, 0.5f, -0.8f, 1, -1), "ac_workHeart", Curve(0, 1, 0.5f, 1.3f, 1, 1),
			"ac_workStick", Curve(0, 0, 0.5f, 0.1f, 1, 0), "ac_workBrush", Curve(0, 0, 0.5f, 0.2f, 1, 0));
		// Makes a tappable menu button at x 1.5 that starts inactive; C_ButtonMeny.f_ActivButton
		// shows it.
		C_ButtonMeny Button<T>(string name, float y) where T : C_ButtonMeny => Add<T>(Obj(name, meny.transform, 1.5f, y, -3, Art(name, 100, 60), true, false));
		// C_MenyAnimation was added to meny just above, so GetComponent finds it.
		Add<C_MG_Meny>(meny, "c_menyAnimation", meny.GetComponent<C_MenyAnimation>(), "mg_bg", menyBG,
			"mt_leftAnchor", left, "mt_rightAnchor", right,
			"c_buttonPlay", Button<C_ButtonPlay>("Play", 1.5f), "c_buttonRating", Button<C_ButtonRating>("Rating", 0.5f),
			"c_buttonDradetec", Button<C_ButtonDradetec>("Dradetec", -0.5f), "c_buttonExit", Button<C_ButtonExit>("Exit", -1.5f));

		// The studio's SDK: ad settings, the quit dialog on a child, the plugin's callback and its test screen.
		GameObject sdk = Obj("ManagerDradetec", null, 0, 0);
		Add<C_YourData>(sdk, "m_admobInterId", new[] { "inter-sample-1" }, "m_admobBannerId", new[] { "banner-sample-1" }, "m_periodThroughWhichWeShowInter", 60);
		sdk.AddComponent<C_ManagerDradetec>();
		Obj("PopUps", sdk.transform, 0, 0).AddComponent<C_PopUps>();
		Obj("CallbackOnUnity", null, 0, 0).AddComponent<C_CallbackOnUnity>();
		Obj("OnGUI", null, 0, 0).AddComponent<C_OnGUI>();
	}
}
