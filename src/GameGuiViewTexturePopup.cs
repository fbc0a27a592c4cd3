using UnityEngine;
using System.Collections;

/// <summary>
/// A modal view: from the start of its Show to the end of its Hide it is the active popup, which
/// takes touches before the other views and pauses game play.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Popup")]
public class GameGuiViewTexturePopup : GameGuiViewTexture
{
	public override IEnumerator Show()
	{
		GameDirector.RegisterActivePopup(this);
		
		IEnumerator tmpShowing = base.Show();
		while (tmpShowing.MoveNext())
		{
			yield return tmpShowing.Current;
		}
	}
	
	public override IEnumerator Hide()
	{
		IEnumerator tmpHiding = base.Hide();
		while (tmpHiding.MoveNext())
		{
			yield return tmpHiding.Current;
		}
		
		GameDirector.UnregisterInactivePopup(this);
	}
}
