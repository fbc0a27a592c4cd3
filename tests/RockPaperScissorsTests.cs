/*
 * Checks rock-paper-scissors in the bedroom over nine throws. Prepare is run whenever the
 * character is back to Normal; it must zoom the camera, hide both HUDs and show the game popup.
 * Each throw must play the player's hand prop and her matching result clip. A draw keeps the round
 * open, while a win or loss ends it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RockPaperScissorsTests
{
	static GameGuiView View(SceneViewId pId) { return GameDirector.GetSceneViewInfo(pId).viewEntry; }

	[Fact]
	public void PrepareShowsThePopupAndEachThrowIsJudgedFromHerSide()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		Steps.Do("spawn GameGuiView viewId=HudRight", "spawn GameGuiViewTexturePopup viewId=Popup_RPS showOnStart=false");
		GameGuiView left = View(SceneViewId.HudLeft), right = View(SceneViewId.HudRight), popup = View(SceneViewId.Popup_RPS);
		// The props array names the hand prop's clips in the same order as hands.
		string[] hands = { "rock", "paper", "scissors" }, props = { "shitou", "bu", "jiandao" };
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 9; i++)
		{
			// a new game after a win or a loss
			if (she.GetState() == CharacterState.Normal)
			{
				Steps.Do("run GameActionCharacterRPSPrepare", "wait 1");
				Assert.True(GameDirector.GetMainCamera().IsZooming() && !left.IsShowed() && !right.IsShowed() && popup.IsShowed());
			}
			// The player's hand cycles through HandRock and the two values after it: rock, paper,
			// scissors.
			Host.Execute("run GameActionCharacterRPSShowResult playerHandType=" + (MiniGameItemType.HandRock + i % 3));
			int hers = Array.FindIndex(hands, h => she.animation.IsPlaying("anim_pajamas_rps_show_" + h));
			Assert.True(GameObject.Find("item_rps_hand(Clone)").animation.IsPlaying(props[i % 3]));
			Host.Execute("wait 1");
			// This is judged from her side: (hers - player + 3) % 3 gives 0 for a draw, 1 for a
			// win and 2 for a loss. For example, her paper (1) against rock (0) gives 1, a win.
			string result = new[] { "draw", "win", "lose" }[(hers - i % 3 + 3) % 3];
			Assert.True(she.animation.IsPlaying("anim_pajamas_rps_" + result));
			Host.Execute("wait 1");
			// a draw keeps the popup and the zoom for another round
			seen.Add(result);
			bool draw = result == "draw";
			Assert.True(popup.IsShowed() == draw && left.IsShowed() != draw && right.IsShowed() != draw && GameDirector.GetMainCamera().IsZooming() == draw);
			Assert.Equal(draw ? CharacterState.RPSing : CharacterState.Normal, she.GetState());
		}
		// Nine throws must have produced a draw, a win and a loss.
		Assert.Equal(3, seen.Count);
	}
}
