using UnityEngine;
using System.Collections.Generic;

/*
 * Runs the root action sequences. A new sequence is weighed against each running one by the
 * interaction read from the running one's side (GameDirector.GetActionInteraction):
 * NonInteraction runs both, InterruptSelf interrupts the running one, SuspendSelf suspends it until
 * the new one ends, SuspendOther holds the new one back until the running one ends, InterruptOther
 * refuses the new one.
 */
[AddComponentMenu("Game/Global/Action Coordinator")]
public class GameActionCoordinator : MonoBehaviour, IGameActionReceiver
{
	private List<GameActionCollectionSERIARY> runningActions = new List<GameActionCollectionSERIARY>();
	// suspended sequence -> the sequences that suspended it; it resumes when all of them have ended
	private Dictionary<GameActionCollectionSERIARY, List<GameActionCollectionSERIARY>> suspendedActions = new Dictionary<GameActionCollectionSERIARY, List<GameActionCollectionSERIARY>>();
	// sequences held back with their parameter, tried again each time a running sequence ends
	private List<KeyValuePair<GameActionCollectionSERIARY, int>> heldActions = new List<KeyValuePair<GameActionCollectionSERIARY, int>>();
	private List<GameActionCollectionSERIARY> actionsHeldOnLoad = new List<GameActionCollectionSERIARY>();

	void Awake()
	{
		useGUILayout = false;
	}

	public bool TryRunAction(GameActionCollectionSERIARY pAction, int paramName)
	{
		if (!pAction.IsValid(paramName) || heldActions.Exists(tmp => tmp.Key == pAction))
		{
			return false;
		}

		ActionType currActionType = pAction.GetCurrActionType();
		List<GameActionCollectionSERIARY> blockers = new List<GameActionCollectionSERIARY>();
		List<ActionInteraction> interactions = new List<ActionInteraction>();
		foreach (GameActionCollectionSERIARY curr in runningActions)
		{
			ActionInteraction currInteraction = curr.GetActionInteractionByTargetActionType(currActionType);
			// One sequence cannot run twice at once: it can only restart after it has ended.
			if (curr == pAction && (currInteraction == ActionInteraction.NonInteraction || currInteraction == ActionInteraction.SuspendSelf))
			{
				currInteraction = ActionInteraction.InterruptOther;
			}
			if (currInteraction == ActionInteraction.InterruptOther)
			{
				GameDirector.ShowHints("action refused: " + pAction.name + " by " + curr.name);
				return false;
			}
			if (currInteraction == ActionInteraction.SuspendOther)
			{
				blockers.Add(curr);
			}
			interactions.Add(currInteraction);
		}

		// The interrupted sequences end on their next step; the new one starts once they have.
		if (blockers.Count == 0)
		{
			for (int i = 0; i < interactions.Count; i++)
			{
				if (interactions[i] == ActionInteraction.InterruptSelf)
				{
					runningActions[i].Interrupt();
					blockers.Add(runningActions[i]);
				}
			}
		}
		if (blockers.Count > 0)
		{
			GameDirector.ShowHints("action held back: " + pAction.name + " by " + blockers[0].name);
			heldActions.Add(new KeyValuePair<GameActionCollectionSERIARY, int>(pAction, paramName));
			return true;
		}

		for (int i = 0; i < interactions.Count; i++)
		{
			if (interactions[i] != ActionInteraction.SuspendSelf)
			{
				continue;
			}
			GameActionCollectionSERIARY curr = runningActions[i];
			if (!suspendedActions.ContainsKey(curr))
			{
				suspendedActions[curr] = new List<GameActionCollectionSERIARY>();
				curr.Suspend();
			}
			suspendedActions[curr].Add(pAction);
		}

		GameDirector.ShowHints("action run: " + pAction.name);
		runningActions.Add(pAction);
		pAction.Run(paramName);
		return true;
	}

	public void ActionFinished(GameAction pAction, bool pInterrupted, int paramName = -1)
	{
		GameActionCollectionSERIARY currAction = pAction as GameActionCollectionSERIARY;
		if (!runningActions.Remove(currAction))
		{
			return;
		}
		GameDirector.ShowHints("action " + (pInterrupted ? "interrupted: " : "ended: ") + currAction.name);
		suspendedActions.Remove(currAction);
		if (actionsHeldOnLoad.Remove(currAction))
		{
			currAction.DropAfterLoad();
		}

		foreach (GameActionCollectionSERIARY curr in runningActions)
		{
			List<GameActionCollectionSERIARY> tmpSuspenders;
			if (suspendedActions.TryGetValue(curr, out tmpSuspenders) && tmpSuspenders.Remove(currAction) && tmpSuspenders.Count == 0)
			{
				suspendedActions.Remove(curr);
				curr.SendEvent(ActionExecutionEvent.Resume);
			}
		}

		List<KeyValuePair<GameActionCollectionSERIARY, int>> tmpHeldActions = new List<KeyValuePair<GameActionCollectionSERIARY, int>>(heldActions);
		heldActions.Clear();
		foreach (KeyValuePair<GameActionCollectionSERIARY, int> curr in tmpHeldActions)
		{
			TryRunAction(curr.Key, curr.Value);
		}
	}

	/// <summary>
	/// Running sequences survive the coming scene load and are dropped when they end; sequences
	/// held back belong to the scene being left and are forgotten.
	/// </summary>
	public void HoldRunningActionOnLoad()
	{
		foreach (GameActionCollectionSERIARY curr in runningActions)
		{
			curr.HoldOnLoad();
			if (!actionsHeldOnLoad.Contains(curr))
			{
				actionsHeldOnLoad.Add(curr);
			}
		}
		heldActions.Clear();
	}
}
