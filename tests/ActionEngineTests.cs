using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ActionEngineTests
{
	class ParamCondition : GameCondition
	{
		public List<int> seen = new List<int>();
		public override bool IsMatched(int paramName = -1) { seen.Add(paramName); return true; }
	}

	[Fact]
	public void TheCoordinatorAppliesTheInteractionOfTheRunningSequence()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		// running type, new type (at 0.5 s), new one taken, outfit at 1.2 s, 1.7 s and at the end; each is a clip, then
		// the running one puts on Dress, the new one Yoga
		foreach (string curr in new[] { "Non Non True Dress Yoga Yoga", "CharacterWalkOnFloor CharacterDance True Pajamas Yoga Yoga",
			"PromptBubbleShow CharacterDance True Pajamas Yoga Dress", "CharacterDance PromptBubbleShow True Dress Dress Yoga",
			"CharacterDance CharacterEatFood False Dress Dress Dress" })
		{
			string[] words = curr.Split(' ');
			she.UpdateCategory(CharacterCategory.Pajamas);
			GameActionCollectionSERIARY first = Steps.Seq(words[0]), second = Steps.Seq(words[1]);
			Steps.Clip(first);
			Steps.Mark(first, CharacterCategory.Dress);
			Steps.Clip(second);
			Steps.Mark(second, CharacterCategory.Yoga);
			Engine.Step();
			GameDirector.RunAction(first);
			Engine.Run(0.5f);
			string seen = words[0] + " " + words[1] + " " + GameDirector.RunAction(second);
			foreach (float wait in new[] { 0.7f, 0.5f, 2f })
			{
				Engine.Run(wait);
				seen += " " + she.GetCategory();
			}
			Assert.Equal(curr, seen);
		}
	}

	[Fact]
	public void ASequenceRunsItsStepsInOrderWithItsParameter()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		GameActionCollectionSERIARY seq = Steps.Seq("Non");
		ParamCondition probe = seq.gameObject.AddComponent<ParamCondition>();
		Steps.Child<GameActionDelaySeconds>(seq, probe).seconds = 0.5f;
		// passed over: its condition does not match
		Steps.Clip(seq, seq.gameObject.AddComponent<GameCondition>());
		// ends with its primary clip, not with the delay beside it
		GameActionCollectionPRIMARY primary = Steps.Child<GameActionCollectionPRIMARY>(seq, probe);
		Steps.Clip(primary);
		Steps.Child<GameActionDelaySeconds>(primary).seconds = 5f;
		Steps.Mark(seq, CharacterCategory.Dress, probe);
		Engine.Step();
		primary.primaryAction = primary.transform.GetChild(0).GetComponent<GameAction>();
		GameDirector.RunAction(seq, 7);
		Engine.Run(1.4f);
		Assert.Equal(CharacterCategory.Pajamas, she.GetCategory());
		Engine.Run(0.3f);
		Assert.Equal(CharacterCategory.Dress, she.GetCategory());
		Assert.Equal(new[] { 7, 7, 7 }, probe.seen);
	}
}
