/*
 * Runs child actions one after another. ActionProcess starts the first child. Each time a child
 * reports back through ActionFinished, the index moves forward and the next child runs, until the
 * index passes the end or an interrupt is reported. Events reach only the child at the current
 * index. The two type queries report either this collection's own actionType or, recursively, the
 * types of nested serial collections. Finished resets the index so the collection can run again.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Collection - SERIARY")]
public class GameActionCollectionSERIARY : GameActionCollection {

    public ActionType 	actionType;
    public bool 		isCharacterActionSeriary;

    protected GameSceneCharacter character;
    protected int 	currChildActionIndex;
	
    public override bool IsValid (int paramName = -1)
    {
        // For a character sequence, the main character assigned in Init must be active in the
        // hierarchy, so Init has to run before this check.
        if (isCharacterActionSeriary && !character.gameObject.activeInHierarchy) {
            return false;
        }
        return base.IsValid (paramName);
    }
	
    public ActionType GetCurrActionType() {
        if (actionType != ActionType.Non) {
            return actionType;
        }
        // An index past the end means every child has finished, so no type is reported.
        if (currChildActionIndex >= childActions.Count) {
            return ActionType.Non;
        }
        GameAction childAction = childActions[currChildActionIndex];
        // Only nested serial collections can report a type; any other child action yields Non.
        if (! (childAction is GameActionCollectionSERIARY)) {
            return ActionType.Non;
        }
        GameActionCollectionSERIARY childActionCollection = (GameActionCollectionSERIARY)childAction;
        return childActionCollection.GetCurrActionType();
    }

    public ActionInteraction GetActionInteractionByTargetActionType(ActionType pTargetActionType) {
        if (actionType != ActionType.Non) {
            return GameDirector.GetActionInteraction(actionType, pTargetActionType);
        }

        // Without its own type, the result is the largest interaction among nested serial
        // collections, compared by enum order; with no such children it stays NonInteraction.
        ActionInteraction maxInteraction = ActionInteraction.NonInteraction;
        foreach (GameAction childAction in childActions) {
            if (! (childAction is GameActionCollectionSERIARY)) {
                continue;
            }

            GameActionCollectionSERIARY childActionCollection = (GameActionCollectionSERIARY)childAction;
            ActionInteraction currInteraction = childActionCollection.GetActionInteractionByTargetActionType(pTargetActionType);
            if (maxInteraction < currInteraction) {
                maxInteraction = currInteraction;
            }
        }

        return maxInteraction;

    }

    public override void SendEvent (ActionExecutionEvent pActionEvent)
    {
        base.SendEvent (pActionEvent);
        // send current child action event. don't send to rest child actions. they haven't started yet. 
        if (currChildActionIndex < childActions.Count) {
            childActions[currChildActionIndex].SendEvent(pActionEvent);
        }
    }

    public override void ActionFinished (GameAction pAction, bool pInterrupted, int paramName = -1)
    {
        // An interrupted child stops the chain without advancing the index; ActionProcess then
        // sees interrupted and finishes.
        if (pInterrupted) {
            interrupted = true;
            return;
        }

        // run next child action
        currChildActionIndex ++;
        // For example, with three children, finishing the child at index 2 moves the index to 3,
        // and that ends the wait loop in ActionProcess.
        if (currChildActionIndex < childActions.Count) {
            childActions[currChildActionIndex].Run(paramName);
        }
    }

    protected override void Init() {
        base.Init();
        // set default action receiver. 
        if (actionReceiver == null) {
            actionReceiver = GameDirector.GetMainActionCoordinator();
        }
        // assign main character
        character = GameDirector.GetMainCharacter();
    }

    protected override IEnumerator ActionProcess(int paramName = -1){                		
        currChildActionIndex = 0;
        // Precondition: childActions holds at least one action, since index 0 is read directly.
        childActions[currChildActionIndex].Run(paramName);
        // The loop only polls; the index is advanced by ActionFinished as each child calls back.
        while (!interrupted && currChildActionIndex < childActions.Count) {
            yield return new WaitForFixedUpdate();
        }
        Finished(paramName);
    }
	
    protected override void Finished(int paramName = -1) {
        // Resetting the index makes a later run, and GetCurrActionType, start again from the first
        // child.
        currChildActionIndex = 0;
        base.Finished(paramName);
    }
}
