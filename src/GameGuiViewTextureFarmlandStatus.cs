using UnityEngine;
using System;

/// <summary>
/// Status panel of the selected plot: the plant's icon, the time left until its next stage and a
/// hint of what the plot needs.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Farmland Status")]
public class GameGuiViewTextureFarmlandStatus : GameGuiViewTexture
{
	public string plantIconId = "plant";
	public string remainingTimeId = "time";
	public string hintId = "hint";
	public string plantIconPrefix = "ui_icon_plant_";	// + PlantProfile.name
	public Texture2D[] hintTextures;		// one per PlantHintType, by value
	
	private GameGuiViewTexture plantIconView;
	private GameGuiViewText remainingTimeView;
	private GameGuiViewTexture hintView;
	
	/// <summary>
	/// A plot counts down to its bud until it has one, then to its harvest.
	/// </summary>
	public void UpdatePlantInfo()
	{
		FarmlandId tmpFarmlandId = GameDirector.GetExpectedFarmlandId();
		FarmlandProfile tmpFarmland = GameDirector.GetFarmlandProfile(tmpFarmlandId);
		bool tmpHasPlant = tmpFarmland.state != FarmlandState.Free && tmpFarmland.state != FarmlandState.Unknown;
		
		if (plantIconView)
		{
			Texture2D tmpIcon = null;
			if (tmpHasPlant)
			{
				PlantProfile tmpPlant = GameDirector.GetPlantProfile(tmpFarmland.plantId);
				tmpIcon = Resources.Load(plantIconPrefix + tmpPlant.name, typeof(Texture2D)) as Texture2D;
			}
			plantIconView.UpdateTexture(tmpIcon);
		}
		
		if (remainingTimeView)
		{
			string tmpTimeText = "";
			if (tmpFarmland.state == FarmlandState.Seeding || tmpFarmland.state == FarmlandState.Seeded)
			{
				tmpTimeText = FormatTime(GameDirector.GetBudRemainingTime(tmpFarmlandId));
			}
			else if (tmpFarmland.state == FarmlandState.Bud)
			{
				tmpTimeText = FormatTime(GameDirector.GetReapRemainingTime(tmpFarmlandId));
			}
			remainingTimeView.UpdateText(tmpTimeText);
		}
	}
	
	/// <summary>
	/// A seeded plot asks for water, a growing one shows its progress, a mature one its harvest.
	/// </summary>
	public void UpdateFarmlandHint()
	{
		if (!hintView)
		{
			return;
		}
		
		PlantHintType tmpHint = PlantHintType.Unknown;
		switch (GameDirector.GetFarmlandProfile(GameDirector.GetExpectedFarmlandId()).state)
		{
		case FarmlandState.Seeded:
			tmpHint = PlantHintType.Water;
			break;
		case FarmlandState.Seeding:
		case FarmlandState.Bud:
			tmpHint = PlantHintType.Progress;
			break;
		case FarmlandState.Mature:
			tmpHint = PlantHintType.Gain;
			break;
		}
		
		int tmpIndex = (int)tmpHint;
		hintView.UpdateTexture(hintTextures != null && tmpIndex < hintTextures.Length ? hintTextures[tmpIndex] : null);
	}
	
	protected override void InitChilds()
	{
		base.InitChilds();
		
		plantIconView = GetChildViewById(plantIconId) as GameGuiViewTexture;
		remainingTimeView = GetChildViewById(remainingTimeId) as GameGuiViewText;
		hintView = GetChildViewById(hintId) as GameGuiViewTexture;
	}
	
	private static string FormatTime(TimeSpan pTime)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", (int)pTime.TotalHours, pTime.Minutes, pTime.Seconds);
	}
}
