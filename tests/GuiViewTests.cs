/*
 * Checks hand-built GUI views handed to the view manager: layout into pixels, a tap on a child
 * firing its touch event, horizontal drag of a row of children, a popup's close area, text
 * wrapping, font choice by screen level, and the sizes set after a resolution change.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GuiViewTests
{
	/// <summary>
	/// Builds a touchable view under pParent with a default area, then lets pSet override its
	/// fields.
	/// </summary>
	static T View<T>(Transform pParent, Action<T> pSet) where T : GameGuiView
	{
		return Parts.Make<T>(pParent, v => { v.area = new Rect(-0.5f, -0.5f, 0.2f, 0.5f); v.touchType = UITouchType.CanTouch; pSet(v); });
	}

	static void Show(GameGuiView pView)
	{
		Object.FindObjectOfType<GameUiViewManager>().uiViews = new[] { pView };
		Host.Execute("wait 0.1");
	}

	[Fact]
	public void ViewsAreLaidOutInPixelsTheirChildrenTakeTapsAndScrollAndTheCloseAreaReportsClose()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		GameGuiViewTexture root = View<GameGuiViewTexture>(null, v => { v.viewId = SceneViewId.HudRight; v.position = new Vector2(0.25f, 0f); v.captureTouchInTouchArea = false; });
		View<GameGuiViewTextureButton>(root.transform, v => { v.id = "a"; v.position = new Vector2(0.5f, 0.5f); v.area = new Rect(-0.5f, -0.5f, 0.5f, 0.25f); });
		Object.FindObjectOfType<GameUiViewManager>().touchViewEvents = new[] { Parts.Make<GameEventTouchUiViewItem>(null, e => { e.viewId = SceneViewId.HudRight; e.itemId = "a"; e.action = Parts.Switching(SceneCameraType.Wash); }) };
		Show(root);

		// 0.25 of the 960-pixel width gives 240. The area's 0.2 and 0.5 give 192 by 320 pixels,
		// and its -0.5 offsets are taken of that size, giving -96 and -160.
		Assert.Equal(new Vector2(240f, 0f), root.positionPixel);
		Assert.Equal(new Rect(-96f, -160f, 192f, 320f), root.GetAreaPixel());
		Host.Execute("touch 856 510");
		Assert.Equal(SceneCameraType.Wash, GameDirector.GetMainCamera().cameraType);

		root = View<GameGuiViewTexture>(null, v => { });
		GameGuiView[] children = new GameGuiView[5];
		for (int i = 0; i < children.Length; i++)
		{
			Vector2 tmp = new Vector2(i * 0.5f - 0.25f, 0f);
			children[i] = View<GameGuiViewTexture>(root.transform, v => { v.touchType = UITouchType.CanDragHorizontally; v.position = tmp; v.area = new Rect(-0.5f, -0.5f, 0.5f, 0.5f); });
		}
		Show(root);

		Host.Execute("drag 528 320 -150 0");
		Assert.Equal(-198f, children[0].positionPixel.x, 2);
		Assert.Equal(186f, children[4].positionPixel.x, 2);
		Host.Execute("drag 528 320 -300 0");
		Assert.Equal(-336f, children[0].positionPixel.x, 2);

		GameGuiViewAdditionalCloseArea popup = View<GameGuiViewAdditionalCloseArea>(null, v => v.closeArea = new Rect(-0.5f, -0.5f, 1f, 1f));
		Show(popup);
		Host.Execute("touch 100 100");
		Assert.True(popup.IsTouchedItem("close"));
		Host.Execute("touch 480 320");
		Assert.False(popup.IsTouchedItem("close"));
	}

	[Fact]
	public void TextIsWrappedAtWordEndsInTheFontForTheScreenLevel()
	{
		TestHost.Boot(480, 320);
		TestHost.Enter(SceneId.Bedroom);
		GameDirector director = Object.FindObjectOfType<GameDirector>();
		Font[] medium = director.mediumFonts = new[] { new Font(), new Font() };
		Font[] low = director.lowFonts = new[] { new Font(), null };
		GameGuiViewText wrapped = View<GameGuiViewText>(null, v => { v.text = "aaa bbb ccc#nd abcdefgh"; v.charsPerLine = 6; v.guiText.font = medium[0]; });
		GameGuiViewText kept = View<GameGuiViewText>(null, v => v.guiText.font = medium[1]);
		Host.Execute("wait 0.1");

		// #n gives a line break, the words go one per line at six characters a line, and abcdefgh,
		// too long for a line, comes out as abcd and efgh.
		Assert.Equal("aaa\nbbb\nccc\nd\nabcd\nefgh", wrapped.guiText.text);
		// six lines of the 8-pixel font, the spacing unchanged but for the screen's scale
		Assert.Equal(6 * 8.5f, wrapped.GetAreaPixel().height);
		// At 480 by 320 the font at medium[0] is swapped for low[0], while the null low[1] leaves
		// medium[1] in place.
		Assert.Same(low[0], wrapped.guiText.font);
		Assert.Same(medium[1], kept.guiText.font);
	}

	[Fact]
	public void TurningThePhoneAndBackRestoresTheFontAndFingerSizes()
	{
		TestHost.Boot();

		// A portrait 640 by 960 screen counts as Low with the smaller font height and finger
		// radius; 960 by 640 gives Medium again.
		Screen.SetResolution(640, 960, true);
		Engine.Step();
		Assert.Equal(GameScreenSizeLevel.Low, GameDirector.SCREEN_SIZE_LEVEL);
		Assert.Equal(8, GameDirector.FONT_NORMAL_HEIGHT);
		Assert.Equal(10f, GameDirector.FINGER_RADIUS);

		Screen.SetResolution(960, 640, true);
		Engine.Step();
		Assert.Equal(GameScreenSizeLevel.Medium, GameDirector.SCREEN_SIZE_LEVEL);
		Assert.Equal(1f, GameDirector.FONT_SCALE_FACTOR);
		Assert.Equal(16, GameDirector.FONT_NORMAL_HEIGHT);
		Assert.Equal(20f, GameDirector.FINGER_RADIUS);
	}
}
