using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Delay Seconds")]
public class GameActionDelaySeconds : GameAction {

    /// <summary>
    /// Zero or negative finishes after no waiting at all.
    /// </summary>
    public float seconds;
	
    protected override IEnumerator ActionProcess(int paramName = -1)
    {
        // delay seconds 
        float time = 0;
        while (!interrupted && time < seconds) {
            yield return new WaitForFixedUpdate();
            // Time only accumulates on frames without a pending event while not suspended; an
            // interrupt ends the loop on the next check.
            switch (actionEvent) {
            case ActionExecutionEvent.Non:
                if (!suspended) time += Time.fixedDeltaTime;
				
                break;
            case ActionExecutionEvent.Interrupt:
                interrupted = true;
                // Each event is consumed once so it is not reapplied every frame.
                actionEvent = ActionExecutionEvent.Non;
                break;
            case ActionExecutionEvent.Suspend:
                suspended = true;
                actionEvent = ActionExecutionEvent.Non;
                break;
            case ActionExecutionEvent.Resume:
                suspended = false;
                actionEvent = ActionExecutionEvent.Non;
                break;
            }

        }
        Finished(paramName);
    }
}
