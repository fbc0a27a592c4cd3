using UnityEngine;

/// <summary>
/// Base of the parameters actions hand to each other through GameDirector.PassParam/ReceiveParam.
/// </summary>
public abstract class GameParam
{
}
