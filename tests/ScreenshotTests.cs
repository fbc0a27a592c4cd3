using System.IO;
using UnityEngine;
using Xunit;

public class ScreenshotTests
{
	// 1920x1080 renders at half size; with the device country US the sharing buttons are left out.
	[Fact]
	public void TheShotIsSavedFlashedAndPublishedThenDestroyedWhenThePopupCloses()
	{
		TestHost.Boot(1920, 1080, SystemLanguage.English, "US");
		TestHost.Enter(SceneId.PhotoStickerBooth);
		File.Delete(GameDirector.GetScreenshotPath());

		Host.Execute("run GameActionScreenshotCapture +screenshot_flash");
		Assert.True(Object.FindObjectOfType<GameActionScreenshotCapture>().animation.IsPlaying("screenshot_flash"));
		Assert.Null(Object.FindObjectOfType<GameGuiViewTexturePopupScreenshot>());
		byte[] png = File.ReadAllBytes(GameDirector.GetScreenshotPath());
		Assert.Equal(new byte[] { 0, 0, 3, 192, 0, 0, 2, 28 }, png[16..24]);

		Host.Execute("wait 2");
		GameGuiViewTexturePopupScreenshot popup = Object.FindObjectOfType<GameGuiViewTexturePopupScreenshot>();
		Assert.True(popup.IsShowed());
		Texture2D shot = ((GameGuiViewTexture)popup.GetChildViewById("content")).texture;
		Assert.Equal(960, shot.width);
		// the watermark (a white placeholder) at the bottom right, 1/64 of the width in
		Assert.Equal(Color.white, shot.GetPixel(960 - 4 - 15, 8));
		Assert.NotEqual(Color.white, shot.GetPixel(960 - 15, 8));
		foreach (string curr in new string[] { "facebook", "instagram", "mail", "contest" })
		{
			Assert.Null(popup.GetChildViewById(curr));
		}
		Assert.Equal(0f, popup.GetChildViewById("album").position.x);

		Host.Execute("key escape");
		Host.Execute("wait 2");
		Assert.False(popup);
		Assert.False(shot);

		// an area left at zero size takes the whole render but its border
		GameActionCollectionSERIARY seq = Steps.Seq("Non");
		Parts.Make<GameActionScreenshotCapture>(seq.transform, a => { a.captureArea = new Rect(0.1f, 0.1f, 0f, 0f); a.gameObject.AddComponent<AudioSource>(); });
		Engine.Step();
		Assert.True(GameDirector.RunAction(seq));
		Host.Execute("wait 1");
		png = File.ReadAllBytes(GameDirector.GetScreenshotPath());
		Assert.Equal(new byte[] { 0, 0, 3, 0, 0, 0, 1, 176 }, png[16..24]);
	}
}
