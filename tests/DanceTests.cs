/*
 * Checks the dance action with the phonograph. The prop clip plays while the phonograph jumps,
 * then it opens and plays with its note shown. After a second, all of it is gone and she is back
 * to Normal. Without a phonograph, the dance still ends and lets its sequence reach the outfit
 * mark.
 */
using UnityEngine;
using Xunit;

public class DanceTests
{
	[Fact]
	public void SheDancesWithHerPropAndThePhonographJumpsPlaysAndCloses()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		GameDirector.UnlockSceneItem(SceneItemId.CD);
		Host.Execute("spawn GameSceneItemCDPhonograph");
		GameSceneItemCDPhonograph cd = Object.FindObjectOfType<GameSceneItemCDPhonograph>();
		GameObject note = cd.transform.GetChild(0).gameObject;
		she.SetState(CharacterState.Dancing);
		Host.Execute("run GameActionCharacterDance");
		Assert.True(GameObject.Find("item_dance_pajamas(Clone)").animation.isPlaying && cd.IsJumping());
		Host.Execute("wait 0.5");
		Assert.True(cd.IsOpened() && cd.animation.IsPlaying("play") && note.activeSelf);
		Host.Execute("wait 0.5");
		Assert.False(cd.IsOpened() || cd.animation.isPlaying || note.activeSelf || GameObject.Find("item_dance_pajamas(Clone)"));
		Assert.Equal(CharacterState.Normal, she.GetState());
		// a dance over before the jump rewinds and stops it
		cd.animation["jump"].speed = 0.25f;
		Steps.Do("run GameActionCharacterDance", "wait 1");
		Assert.False(cd.IsJumping() || cd.IsOpened());

		// with no phonograph in the room the dance still ends and its sequence goes on
		Object.Destroy(cd.gameObject);
		// Steps once so the destroyed phonograph is gone before the new sequence is built and run.
		Engine.Step();
		GameActionCollectionSERIARY seq = Steps.Seq("Non");
		Steps.Child<GameActionCharacterDance>(seq);
		Steps.Mark(seq, CharacterCategory.Yoga);
		Engine.Step();
		Assert.True(GameDirector.RunAction(seq));
		Host.Execute("wait 2");
		Assert.Equal(CharacterCategory.Yoga, she.GetCategory());
	}
}
