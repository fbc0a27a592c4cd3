using UnityEngine;
using Xunit;

public class SeedBagArrowTests
{
	[Fact]
	public void TheSeedBagArrowIsPlacedByTheAreaHeight()
	{
		TestHost.Boot();
		GameObject bagObj = new GameObject("Seed Bag");
		bagObj.SetActive(false);
		GameGuiViewTextureTargetHintSeedBag bag = bagObj.AddComponent<GameGuiViewTextureTargetHintSeedBag>();
		bag.showOnStart = false;
		bag.childIds1 = bag.childIds2 = bag.childIds3 = bag.childIds4 = bag.childIds5 = bag.childIds6 = new string[0];
		GameObject arrowObj = new GameObject("Arrow");
		arrowObj.transform.parent = bagObj.transform;
		GameGuiViewTexture arrow = arrowObj.AddComponent<GameGuiViewTexture>();
		arrow.id = "arrow";
		arrow.showOnStart = false;
		arrow.position = new Vector2(0f, 0.25f);
		bagObj.SetActive(true);
		Engine.Step();

		bag.StartCoroutine(bag.Show());
		Engine.Run(1f);

		// the 396x256 bag on the 960x640 screen
		Assert.True(bag.IsShowed());
		Assert.Equal(256.0, bag.areaPixel.height, 3);
		Assert.Equal(64.0, arrow.positionPixel.y, 3);
	}
}
