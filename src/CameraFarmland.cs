/*
 * Moves the camera along x relative to the position saved in Init: direction 1 adds offsetX, -1
 * subtracts it, and any other value returns it to the saved position.
 */
using UnityEngine;

public class CameraFarmland : CameraBase
{
	public float offsetX = 1.0f;
	
	private Vector3 initPosition = Vector3.zero;
	
	protected override void Init() 
	{
		base.Init();

		initPosition = transform.position;
	}
	
	public void SetOffset(int direction) 
	{
		if (direction == 1) 
		{
			transform.position = new Vector3(initPosition.x + offsetX, initPosition.y, initPosition.z);
		}
		else if (direction == -1) 
		{
			transform.position = new Vector3(initPosition.x - offsetX, initPosition.y, initPosition.z);
		}
		else 
		{
			transform.position = initPosition;
		}
	}
}
