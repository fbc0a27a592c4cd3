using UnityEngine;

[AddComponentMenu("Game/Condition/Condition")]
public class GameCondition : MonoBehaviour {
    void Awake(){
        useGUILayout = false;
    }

    // Use this for initialization
    void Start () {
        Init();
	}

    #region 接口
    /// <summary>
    /// Determines whether this instance is matched the specified paramName.
    /// </summary>
    /// <returns><c>true</c> if this instance is matched the specified paramName; otherwise, <c>false</c>.</returns>
    /// <param name="paramName">Parameter name.</param>
    public virtual bool IsMatched(int paramName = -1)
    {
        // The base test never matches, so an action holding a plain GameCondition always finishes
        // at once without running its process.
        return false;
    }
    #endregion

	
	#region 虚函数
    
    /// <summary>
    /// Init this instance.
    /// </summary>
	protected virtual void Init(){
        gameObject.layer = (int)GameObjectLayerId.ScriptOnly;
    }
    #endregion
}
