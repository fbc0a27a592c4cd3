using System;
using UnityEngine;

// The steps the action tests build their sequences from, and the host commands they run.
static class Steps
{
	internal static GameSceneCharacter She(SceneId pSceneId)
	{
		TestHost.Boot();
		TestHost.Enter(pSceneId);
		return GameDirector.GetMainCharacter();
	}

	internal static void Do(params string[] pCommands)
	{
		Array.ForEach(pCommands, Host.Execute);
	}

	internal static T Child<T>(Component pParent, GameCondition pCondition = null) where T : GameAction
	{
		return Parts.Make<T>(pParent.transform, a => a.condition = pCondition);
	}

	// The host runs the action in a sequence of its own; the director starts a sequence again only once it has ended.
	internal static GameActionCollectionSERIARY Run(string pCommand)
	{
		Host.Execute("run " + pCommand);
		return GameObject.Find("Host Sequence " + pCommand.Split(' ')[0]).GetComponent<GameActionCollectionSERIARY>();
	}

	// a 1 s clip
	internal static void Clip(Component pParent, GameCondition pCondition = null)
	{
		Child<GameActionCharacterPlayAnimation>(pParent, pCondition).characterAnimationType = CharacterAnimation.Dance;
	}

	// a step that puts on an outfit at once: the mark of a sequence's end
	internal static void Mark(Component pParent, CharacterCategory pCategory, GameCondition pCondition = null)
	{
		GameActionCharacterChangeCategory tmp = Child<GameActionCharacterChangeCategory>(pParent, pCondition);
		tmp.category = pCategory;
		tmp.preivewCategory = false;
	}

	internal static GameActionCollectionSERIARY Seq(string pType)
	{
		GameActionCollectionSERIARY tmp = new GameObject("seq").AddComponent<GameActionCollectionSERIARY>();
		tmp.actionType = (ActionType)Enum.Parse(typeof(ActionType), pType);
		return tmp;
	}
}
