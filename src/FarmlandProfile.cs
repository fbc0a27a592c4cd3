using UnityEngine;
using System;

/// <summary>
/// One plot. A planted plot grows by wall-clock time since planting: Seeded, Seeding, Bud, then
/// Mature; weeds come back a while after planting or the last weeding.
/// </summary>
public class FarmlandProfile
{
	private const double SEEDED_SECONDS = 60.0;
	private const double BUD_SECONDS = 300.0;
	private const double MATURE_SECONDS = 900.0;
	private const double GRASS_SECONDS = 600.0;
	
	public PlantId plantId = PlantId.Unknown;
	
	public SceneItemId sceneItemId;
	
	public FarmlandState state = FarmlandState.Free;
	
	internal DateTime plantTime;
	
	internal DateTime weedTime;
	
	public bool HaveGrass()
	{
		if (plantId == PlantId.Unknown)
		{
			return false;
		}
		
		// Weeds return 600 seconds after weedTime; a free plot never has them.
		return (DateTime.Now - weedTime).TotalSeconds >= GRASS_SECONDS;
	}
	
	internal void UpdateState()
	{
		if (plantId == PlantId.Unknown)
		{
			state = FarmlandState.Free;
			return;
		}
		
		// Stage by age in seconds: 30 gives Seeded, 120 Seeding, 600 Bud, 900 or more Mature. The
		// limits must keep rising, as they are tested in turn.
		double tmpSeconds = (DateTime.Now - plantTime).TotalSeconds;
		if (tmpSeconds < SEEDED_SECONDS)
		{
			state = FarmlandState.Seeded;
		}
		else if (tmpSeconds < BUD_SECONDS)
		{
			state = FarmlandState.Seeding;
		}
		else if (tmpSeconds < MATURE_SECONDS)
		{
			state = FarmlandState.Bud;
		}
		else
		{
			state = FarmlandState.Mature;
		}
	}
	
	internal TimeSpan GetBudRemainingTime()
	{
		return GetRemainingTime(BUD_SECONDS);
	}
	
	internal TimeSpan GetReapRemainingTime()
	{
		return GetRemainingTime(MATURE_SECONDS);
	}
	
	private TimeSpan GetRemainingTime(double pSeconds)
	{
		if (plantId == PlantId.Unknown)
		{
			return TimeSpan.Zero;
		}
		
		TimeSpan tmpTime = plantTime.AddSeconds(pSeconds) - DateTime.Now;
		// Never negative: a plot already past the stage, like a free plot, reports zero.
		return (tmpTime > TimeSpan.Zero) ? tmpTime : TimeSpan.Zero;
	}
}
