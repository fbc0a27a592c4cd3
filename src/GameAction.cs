using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Action/Action")]
//公约：所有动作在执行前，都应检查有效性。
//公约：动作执行结束或中断后，应尽快和manager通讯
//公约：一个action挂接到manager下一级节点
//公约：动作通过所有条件检查，才可以执行
public class GameAction : MonoBehaviour {
	public GameCondition condition;
	protected ActionExecutionEvent actionEvent;
	protected IGameActionReceiver actionReceiver;
	protected bool interrupted = false;
	protected bool suspended = false;

	/// <summary>
	/// Awake this instance. Turns off the GUI layout pass.
	/// </summary>
	void Awake(){
		useGUILayout = false;
	}

	/// <summary>
	/// Start this instance.It's helped for initialize the class object.
	/// </summary>
	void Start () {
        Init();
	}

    #region 接口
	/// <summary>
	/// Determines whether this instance is valid the specified paramName.
	/// </summary>
	/// <returns><c>true</c> if this instance is valid the specified paramName; otherwise, <c>false</c>.</returns>
	/// <param name="paramName">Parameter name.</param>
	public virtual bool IsValid( int paramName=-1 ){
		// With no condition attached, the action is always valid.
		if( condition ){
			return condition.IsMatched( paramName );
		}
		return true;
	}

	/// <summary>
	/// Sends the event.
	/// </summary>
	/// <param name="pActionEvent">P action event.</param>
	public virtual void SendEvent( ActionExecutionEvent pActionEvent ){
		actionEvent = pActionEvent;
	}

	/// <summary>
	/// Run the specified paramName.
	/// </summary>
	/// <param name="paramName">Parameter name.</param>
	public void Run( int paramName=-1 ){
		// An action failing its condition still reports back as finished, not interrupted, so its
		// collection can move on without running it.
		if( !IsValid( paramName ) ){
			Finished(paramName);
			return;
		}
		// A suspended action is resumed through its event instead of starting a second coroutine.
		if( suspended ){
			SendEvent( ActionExecutionEvent.Resume );
			return;
		}
		interrupted = false;
		suspended = false;
		SendEvent( ActionExecutionEvent.Non );
		StartCoroutine( ActionProcess(paramName) );
	}

	/// <summary>
	/// Interrupt this instance.
	/// </summary>
	public void Interrupt(){
		SendEvent( ActionExecutionEvent.Interrupt );
	}

	/// <summary>
	/// Suspend this instance.
	/// </summary>
	public void Suspend(){
		SendEvent( ActionExecutionEvent.Suspend );
	}

    /// <summary>
    /// Keeps this action alive across scene loads.
    /// </summary>
	public virtual void HoldOnLoad(){
		// DontDestroyOnLoad only works on root objects, so actions owned by the main coordinator
		// are detached first.
		if( transform.parent && ( actionReceiver == GameDirector.GetMainActionCoordinator() ) ){
			transform.parent = null;
		}
		DontDestroyOnLoad(this);
	}

    /// <summary>
    /// Drops the after load.
    /// </summary>
	public virtual void DropAfterLoad(){
		Destroy( gameObject );
	}
    #endregion



    #region 虚函数
    /// <summary>
    /// Init this instance.
    /// </summary>
    protected virtual void Init(){
        gameObject.layer = (int)GameObjectLayerId.ScriptOnly;
        if ( transform.parent ){
            // Stays null when there is no parent or the parent has no GameActionCollection.
            actionReceiver = transform.parent.GetComponent<GameActionCollection>();
        }
    }

    /// <summary>
    /// Finished the specified paramName.
    /// </summary>
    /// <param name="paramName">Parameter name.</param>
    protected virtual void Finished(int paramName=-1){
		GameDirector.ShowHints( GetType()+"-"+name+"->Finish: action "+ ( interrupted ? "interrupted." : "finished.") );
		// Read before the reset below, so the receiver still learns whether this run was
		// interrupted.
		bool processInterrupted = interrupted;
		interrupted = false;
		suspended = false;
		actionEvent = ActionExecutionEvent.Non;
		// Without a receiver, completion is only logged and never reported.
		if( actionReceiver == null ){
			Debug.LogError("action has NOT receiver!");
			return;
		}
		actionReceiver.ActionFinished( this, processInterrupted,paramName );
	}

	/// <summary>
	/// Actions the process.
	/// </summary>
	/// <returns>The process.</returns>
	/// <param name="paramName">Parameter name.</param>
	protected virtual IEnumerator ActionProcess( int paramName=-1 ){
		yield return null;
	}
    #endregion
}
