/*
 * Logs hints with a time prefix. When showGUIHints is set, it also shows the latest few in a box
 * across the middle third of the screen. Each new hint restarts the ShowCurrMessage timer, so the
 * box stays up until hintDelayTime passes with no new hint, then clears.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Util/Hint - Text Hints")]
public class TextHints : MonoBehaviour
{
	public bool 		showGUIHints		=	false;
	private bool 		guiHintsIsShowing;
	private Rect		guiHintsRect;
	private GUIStyle	style;
	private string 		hintsText;
	private int			currLines;
	
	public bool 		showLogHints		=	true;
	public float 		hintDelayTime  		=	2.0f;
	public int			maxDisplayLines		=	5;

	void Awake ()
	{
		guiHintsIsShowing	= 	false;	
		guiHintsRect 		=	new Rect(0, Screen.height/3, Screen.width, Screen.height/3);
		hintsText			=	string.Empty;
		currLines			=	0;
	}
	
	void OnGUI ()
	{
		if(guiHintsIsShowing)
		{
			if(style == null)
			{
				style = new GUIStyle(GUI.skin.box);
				style.normal.textColor = Color.white;
				style.alignment = TextAnchor.MiddleLeft;
			}
			
			GUI.Box(guiHintsRect, hintsText, style);
		}
	}
	
	public void ShowHint (string message)
	{
		if(message == null)
			return;
			
		// for log
		
		message = "[" + Time.time + "] :" + message;
		
		if(showLogHints)
		{
			Debug.Log(message);
		}
		
		// for GUI
		
		if(!showGUIHints)
			return;

		if(currLines <= 0 || maxDisplayLines <= 1)
		{
			currLines	=	1;
			hintsText	=	message;
		}
		else if(currLines < maxDisplayLines)
		{
			currLines	++;
			hintsText	=	hintsText + "\n" + message;
		}
		else
		{
			// At the limit the oldest line, up to the first newline, is dropped: with
			// maxDisplayLines 5, the sixth hint leaves lines two to six.
			hintsText	=	hintsText.Remove(0, hintsText.IndexOf("\n")+1);
			hintsText	=	hintsText + "\n" + message;
		}
		
		// The string form is needed here because StopCoroutine by name only stops coroutines
		// started by name.
		if(guiHintsIsShowing)
			StopCoroutine("ShowCurrMessage");

		StartCoroutine("ShowCurrMessage");
	}
	
	IEnumerator ShowCurrMessage ()
	{
		guiHintsIsShowing = true;
		yield return new WaitForSeconds(hintDelayTime);
		guiHintsIsShowing = false;
		hintsText			=	string.Empty;
		currLines			=	0;
	}
}
