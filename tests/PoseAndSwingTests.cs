/*
 * The first test checks that consecutive runs of the show-pose action never repeat a pose. It runs
 * eight times each in the photo studio and the sticker booth. The second sends the character onto
 * the outdoor swing and checks the animations and camera. It then checks that getting off with no
 * swing still lets the sequence go on.
 */
using UnityEngine;
using Xunit;

public class PoseAndSwingTests
{
	[Fact]
	public void SheNeverStrikesThePhotoOrStickerPoseSheJustStruck()
	{
		TestHost.Boot();
		foreach (string curr in new[] { "photo", "sticker" })
		{
			TestHost.Enter(curr == "photo" ? SceneId.PhotoStudio : SceneId.PhotoStickerBooth);
			GameActionCollectionSERIARY seq = Steps.Seq("Non");
			Steps.Child<GameActionCharacterShowPose>(seq).isSticker = curr == "sticker";
			// This gives one frame to the new sequence and its child before it is run.
			Engine.Step();
			string last = null;
			for (int i = 0; i < 8; i++)
			{
				Assert.True(GameDirector.RunAction(seq));
				string pose = null;
				foreach (AnimationState state in GameDirector.GetMainCharacter().animation)
				{
					// This keeps the name of the last enabled state whose name contains the
					// current pose kind, or null if there is none.
					pose = state.enabled && state.name.Contains("_pose_" + curr) ? state.name : pose;
				}
				Assert.True(pose != null && pose != last);
				last = pose;
				// The test waits 1.1 seconds between runs before the next pose.
				Engine.Run(1.1f);
			}
		}
	}

	[Fact]
	public void SheGetsOnTheSwingWithTheCameraFollowingAndOffAgain()
	{
		GameSceneCharacter she = Steps.She(SceneId.Outdoor);
		Host.Execute("spawn GameSceneItemSwing");
		Animation swing = Object.FindObjectOfType<GameSceneItemSwing>().animation;
		Host.Execute("run GameActionCharacterSwing");
		Assert.True(she.animation.IsPlaying("anim_pajamas_swing_enter") && !swing.isPlaying);
		Host.Execute("wait 4");
		// After the 4-second enter, the swing plays and the camera follows the character's root
		// bone.
		Assert.True(swing.IsPlaying("swing") && GameDirector.GetMainCamera().target == she.GetRootBone());
		Host.Execute("run GameActionCharacterSwing swingOn=false");
		Assert.True(she.animation.IsPlaying("anim_pajamas_swing_exit") && !swing.isPlaying);
		Host.Execute("wait 1");
		Assert.Null(GameDirector.GetMainCamera().target);

		// with no swing in the garden she still gets off and the sequence goes on
		Object.Destroy(swing.gameObject);
		// Unity destroys objects at the end of the frame, so this step removes the swing before
		// the sequence is built.
		Engine.Step();
		GameActionCollectionSERIARY seq = Steps.Seq("Non");
		Steps.Child<GameActionCharacterSwing>(seq).swingOn = false;
		Steps.Mark(seq, CharacterCategory.Yoga);
		Engine.Step();
		Assert.True(GameDirector.RunAction(seq));
		Host.Execute("wait 4");
		// The Yoga category that was marked on the sequence takes effect, which shows that the
		// sequence continued past the swing step.
		Assert.Equal(CharacterCategory.Yoga, she.GetCategory());
	}
}
