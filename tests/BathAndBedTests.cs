/*
 * Checks the bath and bed actions. Entering the tub plays the curtain clip before the tub opens,
 * then leaves her bathed at the tub's road point. Going to bed opens the quilt alongside her clip,
 * even when the bed was just set closing.
 */
using UnityEngine;
using Xunit;

public class BathAndBedTests
{
	[Fact]
	public void SheDrawsTheCurtainAndGetsIntoTheOpenedTubBathed()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bathroom);
		Host.Execute("spawn GameSceneItem itemId=BathTub");
		GameSceneItem tub = GameDirector.GetSceneItemInfo(SceneItemId.BathTub).itemEntry;
		Host.Execute("run GameActionCharacterEnterBathTub");
		Assert.True(she.animation.IsPlaying("anim_pajamas_pull_bath_curtain") && !tub.IsOpened());
		Host.Execute("wait 2");
		Assert.True(tub.IsOpened() && she.GetCategory() == CharacterCategory.Bathed);
		Assert.Equal(GameObject.FindWithTag("RoadPoint_BathTub").transform.position, she.transform.position);
		// the bath outfit is not the one to go back to
		Steps.Do("run GameActionSceneSwitch sceneId=Dressingroom", "wait 3");
		Assert.Equal(CharacterCategory.Pajamas, GameDirector.GetMainCharacter().GetCategory());
	}

	[Fact]
	public void SheGoesToBedAsTheQuiltOpensAndABedCaughtClosingIsStoppedFirst()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		Host.Execute("spawn GameSceneItemBed");
		GameSceneItemBed bed = Object.FindObjectOfType<GameSceneItemBed>();
		Host.Execute("run GameActionCharacterGoToBed");
		Assert.True(she.animation.IsPlaying("anim_pajamas_go_to_sleep") && bed.animation.IsPlaying("open"));
		Host.Execute("wait 1");
		Assert.True(bed.IsOpened());
		// Starts closing the opened bed, so the second go-to-bed run meets a bed in motion and
		// must still end with it open.
		bed.StartCoroutine(bed.Close());
		Steps.Do("run GameActionCharacterGoToBed", "wait 1.5");
		Assert.True(bed.IsOpened());
	}
}
