using UnityEngine;
using System.Collections;

/*
 * PRIMARY: all child actions run at once; this PRIMARY action finishes when the primary action finishes.
 */

[AddComponentMenu("Game/Action/Collection - PRIMARY")]
public class GameActionCollectionPRIMARY: GameActionCollection {

    /// <summary>
    /// Its finishing is the only signal this collection waits on; the other children can still be
    /// running when it completes.
    /// </summary>
    public GameAction primaryAction;

    private bool    primaryActionFinished;

    public override void SendEvent (ActionExecutionEvent pActionEvent)
    {
        base.SendEvent (pActionEvent);
        // send event to child actions
        foreach (GameAction action in childActions) {
            action.SendEvent(pActionEvent);
        }
    }

    /// <summary>
    /// Finishes from non-primary children are ignored, so they never end or interrupt this
    /// collection.
    /// </summary>
    public override void ActionFinished (GameAction pAction, bool pInterrupted, int paramName = -1)
    {
        if (pAction == primaryAction) {
            if (pInterrupted) {
                interrupted = true;
            }
            primaryActionFinished = true;
        }
    }

    protected override IEnumerator ActionProcess(int paramName = -1){
        // Reset per run, otherwise a second run would finish at once on the flag left by the last
        // one.
        primaryActionFinished = false;
        // run child actions immediately
        foreach (GameAction action in childActions) {
            action.Run();
        }
        // wait primary action finished or interrupted.
        while (!primaryActionFinished) {
            yield return new WaitForFixedUpdate();
        }
        Finished(paramName);
    }

}
