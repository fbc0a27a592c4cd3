/*
 * Checks the mature action on two plots. The tulip bud plays its m clip silently, then gives way
 * to a mature model with the tulip texture, which plays its h clip with the grow sound and later
 * idles. The chili crop keeps the same object, plays the sound at once and idles after its clip.
 */
using UnityEngine;
using Xunit;

public class FlowerMatureTests
{
	[Fact]
	public void AFlowerGrowsIntoItsMatureModelThenIdlesAndACropRipensOnItsBud()
	{
		TestHost.Boot();
		Host.Execute("plot Farmland_01 TulipRed 1000");
		Host.Execute("plot Farmland_02 Chili 1000");
		TestHost.Enter(SceneId.Outdoor);
		Transform plot = GameDirector.GetSceneItemInfo(SceneItemId.Farmland_01).itemEntry.transform;
		GameObject bud = plot.FindChild("TulipRed").gameObject;
		string log = TestHost.Logged(() => Host.Execute("run GameActionFlowerMature farmland=Farmland_01"));
		Assert.True(bud.animation.IsPlaying("anim_plant_tulip_grow_m"));
		Assert.DoesNotContain("PlayOneShot sound_plant_grow", log);
		log = TestHost.Logged(() => Host.Execute("wait 1"));
		// the bud gave way to the mature model with the plant's texture, which grows its ear with the sound
		Assert.False(bud);
		GameObject flower = plot.FindChild("TulipRed").gameObject;
		Assert.Equal("tex_plant_tulip_red", flower.GetComponentInChildren<Renderer>().material.mainTexture.name);
		Assert.True(flower.animation.IsPlaying("anim_plant_tulip_grow_h"));
		Assert.Contains("PlayOneShot sound_plant_grow", log);
		Host.Execute("wait 6");
		Assert.True(flower.animation.IsPlaying("anim_plant_tulip_idle_h"));

		Transform cropPlot = GameDirector.GetSceneItemInfo(SceneItemId.Farmland_02).itemEntry.transform;
		GameObject crop = cropPlot.FindChild("Chili").gameObject;
		log = TestHost.Logged(() => Host.Execute("run GameActionFlowerMature farmland=Farmland_02"));
		Assert.True(crop.animation.IsPlaying("anim_plant_chili_grow_m"));
		Assert.Contains("PlayOneShot sound_plant_grow", log);
		Host.Execute("wait 6");
		// Assert.Same shows the crop is not swapped for a new model the way the flower is.
		Assert.Same(crop, cropPlot.FindChild("Chili").gameObject);
		Assert.True(crop.animation.IsPlaying("anim_plant_chili_idle_h"));
	}
}
