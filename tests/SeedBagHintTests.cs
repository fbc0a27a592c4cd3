/*
 * Checks the seed-bag hint's timing and layout. The first test enters the outdoor scene in the
 * FarmWork state and steps 150 frames, recording when each child of the bag first shows. It then
 * requires each group to appear one scaleTime after the first member of the group before it,
 * starting from the arrow. The second test builds a bag whose groups are empty, shows it directly
 * and checks the arrow's pixel height.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SeedBagHintTests
{
	[Fact]
	public void TheSeedBagShowsItsArrowThenItsSixGroupsInTurn()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Outdoor);
		Host.Execute("state FarmWork");
		Host.Execute("run GameActionSceneSwitch sceneId=Outdoor");

		// the time each part of the bag on the free plot comes up
		GameGuiViewTextureTargetHintSeedBag bag = null;
		Dictionary<string, float> shownAt = new Dictionary<string, float>();
		for (int i = 0; i < 150; i++)
		{
			Engine.Step();
			bag = GameDirector.GetSceneViewInfo(SceneViewId.SeedBag).viewEntry as GameGuiViewTextureTargetHintSeedBag;
			if (!bag)
			{
				continue;
			}
			foreach (Transform curr in bag.transform)
			{
				// Only the first frame a child is seen shown is kept, so later frames never move
				// its timestamp.
				if (!shownAt.ContainsKey(curr.name) && curr.GetComponent<GameGuiView>().IsShowed())
				{
					shownAt[curr.name] = Time.time;
				}
			}
		}

		Assert.True(bag.IsShowed());
		string[][] groups = { new string[] { "arrow" }, bag.childIds1, bag.childIds2, bag.childIds3, bag.childIds4, bag.childIds5, bag.childIds6 };
		for (int i = 1; i < groups.Length; i++)
		{
			foreach (string curr in groups[i])
			{
				// Group 1 is timed from the arrow, and the gap may run 0.01 s early or 0.03 s
				// late.
				Assert.InRange(shownAt[curr] - shownAt[groups[i - 1][0]], bag.scaleTime - 0.01f, bag.scaleTime + 0.03f);
			}
		}
	}

	[Fact]
	public void TheSeedBagArrowIsPlacedByTheAreaHeight()
	{
		TestHost.Boot();
		GameGuiViewTexture arrow = null;
		GameGuiViewTextureTargetHintSeedBag bag = Parts.Make<GameGuiViewTextureTargetHintSeedBag>(null, b =>
		{
			b.showOnStart = false;
			b.childIds1 = b.childIds2 = b.childIds3 = b.childIds4 = b.childIds5 = b.childIds6 = new string[0];
			arrow = Parts.Make<GameGuiViewTexture>(b.transform, a => { a.id = "arrow"; a.showOnStart = false; a.position = new Vector2(0f, 0.25f); });
		});
		Engine.Step();

		bag.StartCoroutine(bag.Show());
		Engine.Run(1f);

		// the 396x256 bag on the 960x640 screen
		Assert.True(bag.IsShowed());
		Assert.Equal(256.0, bag.areaPixel.height, 3);
		// The arrow's y of 0.25 times the 256-pixel area height gives 64.
		Assert.Equal(64.0, arrow.positionPixel.y, 3);
	}
}
