using UnityEngine;
using System.Collections;

/// <summary>
/// The bed opens and closes through its "open" and "close" clips; while one of them moves the
/// quilt the bed is neither opened nor closed.
/// </summary>
[AddComponentMenu("Game/Scene/Bed")]
public class GameSceneItemBed : GameSceneItem
{
	public string openAnimName = "open";
	public string closeAnimName = "close";
	
	private string movingAnimName = null;	// clip moving the quilt, null while the bed rests
	
	public override bool IsOpened()
	{
		return movingAnimName == null && isOpened;
	}
	
	public override bool IsClosed()
	{
		return movingAnimName == null && !isOpened;
	}
	
	/// <summary>
	/// Ends a motion at once, at the end it was heading for.
	/// </summary>
	public override void Stop()
	{
		if (movingAnimName == null)
		{
			return;
		}
		
		animation.Stop(movingAnimName);
		isOpened = movingAnimName == openAnimName;
		movingAnimName = null;
	}
	
	public override void Pause()
	{
		SetMovingSpeed(0);
	}
	
	public override void Resume()
	{
		SetMovingSpeed(1);
	}
	
	protected override IEnumerator OpenProcess()
	{
		return Move(openAnimName);
	}
	
	protected override IEnumerator CloseProcess()
	{
		return Move(closeAnimName);
	}
	
	protected override string[] LoadInfo()
	{
		string[] tmpInfos = base.LoadInfo();
		// A bed saved opened gets its quilt opened again.
		if (isOpened)
		{
			animation.Play(openAnimName);
		}
		return tmpInfos;
	}
	
	private IEnumerator Move(string pAnimName)
	{
		movingAnimName = pAnimName;
		animation[pAnimName].speed = 1;
		animation.Play(pAnimName);
		
		// Stop ends the wait early by clearing movingAnimName.
		while (movingAnimName == pAnimName && animation.IsPlaying(pAnimName))
		{
			yield return new WaitForFixedUpdate();
		}
		
		if (movingAnimName == pAnimName)
		{
			movingAnimName = null;
		}
	}
	
	private void SetMovingSpeed(float pSpeed)
	{
		if (movingAnimName != null)
		{
			animation[movingAnimName].speed = pSpeed;
		}
	}
}
