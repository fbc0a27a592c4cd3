using UnityEngine;

/// <summary>
/// Resources names of a plant's models, clips, texture and sound. name is also the name of the
/// plant object under its plot.
/// </summary>
public class PlantProfile
{
	public string name;
	
	public string modelNameBud;
	
	public string modelNameMature;
	
	public bool modelBudIsMature = false;
	
	public string textureName = string.Empty;
	
	public string soundName;
	
	public string animGrow_m;
	
	public string animGrow_h;
	
	public string animIdle_h;
}
