/*
 * Groups the GameAction components on its direct children and passes load hold and drop calls on
 * to them. Children are gathered once in Init, and only active ones with an enabled GameAction are
 * kept.
 */
using UnityEngine;

[AddComponentMenu("Game/Action/Collection")]
public class GameActionCollection : GameAction , IGameActionReceiver
{
	protected System.Collections.Generic.List<GameAction> childActions ;
	
	/// <summary>
	/// Virtual so a derived collection can react when a child ends; this base only logs a warning.
	/// </summary>
	public virtual void ActionFinished(GameAction pAction, bool pInterrupted, int paramName = -1)
	{
		Debug.LogWarning(GetType() + "->ActionFinished: not implemented!");
	}
	
	public override void HoldOnLoad()
	{
		base.HoldOnLoad() ;
		foreach(GameAction childAction in childActions)
		{
			childAction.HoldOnLoad() ;
		}
	}

	/// <summary>
	/// Children drop before the base, the reverse of the order in HoldOnLoad.
	/// </summary>
	public override void DropAfterLoad()
	{
		foreach(GameAction childAction in childActions)
		{
			childAction.DropAfterLoad() ;
		}
		base.DropAfterLoad() ;
	}
	#region private implementation
	
	protected override void Init()
	{
		base.Init() ;
		
		childActions = new System.Collections.Generic.List<GameAction>() ;
		
		foreach(Transform childTrans in transform)
		{
			if(false == childTrans.gameObject.activeInHierarchy)
			{
				continue ;
			}
			
			GameAction childAction = childTrans.GetComponent<GameAction>() ;
			if(null != childAction && true == childAction.enabled)
			{
				childActions.Add(childAction) ;
			}
		}
	}
	
	#endregion
}
