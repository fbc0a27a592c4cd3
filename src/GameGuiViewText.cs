/*
 * Keeps the view's GUIText in step with the view. Show enables the entry and sets full opacity
 * before running the base show inline; Hide runs the base hide first and only then clears opacity
 * and disables the entry. UpdateContent rewraps the text and recolours the material only when the
 * text or the fade factor differs from the last one applied, and sets the pixel offset on every
 * call.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A view drawn by its GUIText. The text is broken into lines of charsPerLine width units by
/// GameDirector.FormatStringWithLineBreaks whenever it changes, in the font for the screen size;
/// the view's height follows the number of lines.
/// </summary>
[RequireComponent(typeof(GUIText))]
[AddComponentMenu("Game/UI/GUI View (Text)")]
public class GameGuiViewText : GameGuiView
{
	public string text = "";
	public int charsPerLine = 40;
	public Color textColor = Color.white;
	
	private string layoutText = null;
	private float appliedFadeFactor = -1;
	
	public void UpdateText(string pText)
	{
		text = pText;
		UpdateContent();
	}
	
	public override void EnableEntry(bool pEnabled)
	{
		guiText.enabled = pEnabled;
	}
	
	public override IEnumerator Show()
	{
		EnableEntry(true);
		fadeFactor = 1;
		UpdateContent();
		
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
		
		fadeFactor = 0;
		UpdateContent();
		EnableEntry(false);
	}
	
	protected override void InitContent()
	{
		base.InitContent();
		
		guiText.font = GameDirector.GetActualFont(guiText.font);
		EnableEntry(state != UIViewState.Hide);
		// Clearing both caches forces the next UpdateContent to rewrap and recolour, for example
		// after the font swap above has changed character widths.
		layoutText = null;
		appliedFadeFactor = -1;
		UpdateContent();
	}
	
	protected override void UpdateContent()
	{
		if (text != layoutText)
		{
			string tmpText;
			int tmpLineCount = GameDirector.FormatStringWithLineBreaks(text, out tmpText, charsPerLine);
			guiText.text = tmpText;
			layoutText = text;
			
			areaPixel.height = tmpLineCount * (GameDirector.FONT_NORMAL_HEIGHT + GameDirector.GetCharLineSpacingFactor());
			// This centres the area vertically on its position: with a line height of 20, three
			// lines give a height of 60 and a y of -30.
			areaPixel.y = -.5f * areaPixel.height;
			touchAreaPixel = areaPixel;
		}
		
		guiText.pixelOffset = GetPositionRelativeRoot();
		
		if (fadeFactor != appliedFadeFactor)
		{
			Color tmpColor = textColor;
			tmpColor.a *= fadeFactor;
			guiText.material.color = tmpColor;
			appliedFadeFactor = fadeFactor;
		}
	}
}
