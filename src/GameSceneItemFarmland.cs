using UnityEngine;
using System.Collections;

/// <summary>
/// A farm plot. The selected plot is highlighted by tinting its material with focusColor.
/// </summary>
[AddComponentMenu("Game/Scene/Farmland")]
public class GameSceneItemFarmland : GameSceneItem
{
	public Color focusColor = new Color(1f, 1f, 0.6f, 1f);
	
	private bool isFocused = false;
	private Color normalColor = Color.white;
	
	public void SetFocus(bool pFocus)
	{
		if (isFocused == pFocus)
		{
			return;
		}
		isFocused = pFocus;
		
		Renderer tmpRenderer = GetComponent<Renderer>();
		if (!tmpRenderer)
		{
			return;
		}
		
		if (pFocus)
		{
			normalColor = tmpRenderer.material.color;
			tmpRenderer.material.color = focusColor;
		}
		else
		{
			tmpRenderer.material.color = normalColor;
		}
	}
}
