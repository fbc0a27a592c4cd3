using UnityEngine;
using Xunit;

public class ScreenLayoutTests
{
	[Fact]
	public void TurningThePhoneAndBackRestoresTheFontAndFingerSizes()
	{
		TestHost.Boot();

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
