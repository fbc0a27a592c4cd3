/*
 * A GameParam holding one int, -1 unless assigned.
 */
using UnityEngine;

public class GameParamInt : GameParam 
{
	public int value = -1;
}
