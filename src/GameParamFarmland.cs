/*
 * Wraps one FarmlandId so it can be handed on as a GameParam.
 */
using UnityEngine;

public class GameParamFarmland : GameParam
{
	private FarmlandId farmlandId;
	
	public GameParamFarmland(FarmlandId pFarmlandId)
	{
		farmlandId = pFarmlandId;
	}
	
	public FarmlandId GetValue()
	{
		return farmlandId;
	}
}
