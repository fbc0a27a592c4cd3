/*
 * Opens or closes a scene item and waits until the item reports that it is open or closed.
 * Interrupt, suspend and resume events are passed on to the item's Stop, Pause and Resume. The
 * item is resolved once in Init from itemId, and a missing or inactive item finishes the action at
 * once.
 */
using UnityEngine;
using System.Collections;

/*
 * 场景模型打开关闭 
 */
[AddComponentMenu("Game/Action/Item Open Close")]
public class GameActionItemOpenClose : GameAction {

    public SceneItemId itemId;
    private GameSceneItem item;
	
    public bool 	open = true;
	
    protected override void Init() {
        base.Init();
        SceneItemProfile profile = GameDirector.GetSceneItemInfo( itemId );
        // Resolved once here; if the director's entry later changes, this action keeps the old
        // item.
        item = profile.itemEntry;
			
    }
	
    protected override IEnumerator ActionProcess(int paramName = -1){		
        // The Unity object test also treats a destroyed item as missing.
        if (!item) {
            Finished(paramName);
            yield break;
        }
        if (!item.gameObject.activeInHierarchy) {
            Finished(paramName);
            yield break;
        }
        if (open) {
            GameDirector.ShowHints("open item: " + item.name );
            // Open runs as its own coroutine; this loop only polls IsOpened at each fixed step.
            StartCoroutine(item.Open());
            while (!interrupted && !item.IsOpened() ) {
                yield return new WaitForFixedUpdate();
                // Each event is consumed by resetting it to Non so it is handled once; with no
                // event, the item keeps animating.
                switch (actionEvent) {
                case ActionExecutionEvent.Interrupt:
                    // After Stop the loop ends through interrupted even though the item never
                    // reached the open state.
                    item.Stop();
                    interrupted = true;
                    actionEvent = ActionExecutionEvent.Non;
                    break;
                case ActionExecutionEvent.Suspend:
                    item.Pause();
                    suspended = true;
                    actionEvent = ActionExecutionEvent.Non;
                    break;
                case ActionExecutionEvent.Resume:
                    item.Resume();
                    suspended = false;
                    actionEvent = ActionExecutionEvent.Non;
                    break;
                }
            }
        } else {
            // Mirrors the open branch, polling IsClosed instead.
            GameDirector.ShowHints("close item: " + item.name );
            StartCoroutine(item.Close());
            while (!interrupted && !item.IsClosed() ) {
                yield return new WaitForFixedUpdate();
                switch (actionEvent) {
                case ActionExecutionEvent.Interrupt:
                    item.Stop();
                    interrupted = true;
                    actionEvent = ActionExecutionEvent.Non;
                    break;
                case ActionExecutionEvent.Suspend:
                    item.Pause();
                    suspended = true;
                    actionEvent = ActionExecutionEvent.Non;
                    break;
                case ActionExecutionEvent.Resume:
                    item.Resume();
                    suspended = false;
                    actionEvent = ActionExecutionEvent.Non;
                    break;
                }
            }
        }
        Finished(paramName);
    }
}
