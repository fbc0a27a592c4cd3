using UnityEngine;
using Xunit;

public class PhotoPreviewTests
{
	// With the pinch already used only the drag and two-finger tips show; each gesture done on the character is
	// recorded, its tip removed and the later tip slides into its place.
	[Fact]
	public void GesturesOnTheCharacterMoveTurnAndScaleItAndRetireTheirTips()
	{
		TestHost.Boot();
		PlayerPrefs.SetInt("gesture_pinch_used", 1);
		TestHost.Enter(SceneId.PhotoStickerBooth);
		Transform character = GameDirector.GetMainCharacter().transform;
		GameGuiViewTexture dragTip = GameObject.Find("Gesture Icon - ui_icon_gesture_drag").GetComponent<GameGuiViewTexture>();
		GameGuiViewTexture twoFingerTip = GameObject.Find("Gesture Icon - ui_icon_gesture_drag_two").GetComponent<GameGuiViewTexture>();
		Assert.Null(GameObject.Find("Gesture Icon - ui_icon_gesture_pinch"));
		Vector2 firstSlot = dragTip.positionPixel;
		Assert.Equal(firstSlot.x + 96f, twoFingerTip.positionPixel.x, 2);

		Host.Execute("drag 700 300 100 0");
		Assert.Equal(Vector3.zero, character.position);
		Assert.False(GameDirector.GestureDragIsUsed());
		Host.Execute("drag 480 300 100 0");
		Assert.Equal(100f / 320f * 6f * Mathf.Tan(30f * Mathf.Deg2Rad), character.position.x, 2);
		Assert.True(GameDirector.GestureDragIsUsed());
		Assert.False(dragTip);
		Host.Execute("wait 1");
		Assert.Equal(firstSlot, twoFingerTip.positionPixel);

		// the tilt stops at its limits, -15 and 30 degrees
		Host.Execute("drag2 580 300 30 100");
		Assert.Equal(15f, Vector3.Angle(character.rotation * Vector3.up, Vector3.up), 1);
		Host.Execute("drag2 580 300 0 -200");
		Assert.Equal(30f, Vector3.Angle(character.rotation * Vector3.up, Vector3.up), 1);
		Assert.True(GameDirector.GestureTwoFingerDragIsUsed());
		Assert.False(twoFingerTip);

		// the scale stays within 0.5 and 2
		Host.Execute("pinch 560 300 600 300 -500");
		Assert.Equal(Vector3.one * 0.5f, character.localScale);
		Host.Execute("pinch 560 300 600 300 500");
		Assert.Equal(Vector3.one * 2f, character.localScale);
	}
}
