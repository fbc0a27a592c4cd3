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
        while (time < seconds) {
            yield return new WaitForFixedUpdate();
            // Time only accumulates on frames without a pending event; interrupt sets the flag but
            // the loop still counts down, and suspend does not stop counting on later frames.
            switch (actionEvent) {
            case ActionExecutionEvent.Non:
                time += Time.fixedDeltaTime;
				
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
