/*
 * A modal message box built from child views found by id. ShowMessage fills in the title, message
 * and button texts, rebuilds childViews with only the parts this message needs, and places one
 * button centred or two apart. Showing then shows every part and waits until TouchEnded records a
 * button's text, then hides everything. Callers yield on ShowMessage and afterwards read
 * GetTouchedButtonText.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - MessageBox")]
public class GameGuiViewTextureMessageBox : GameGuiViewTexture
{
	public string childViewTitleId = "title";
	public string childViewMessageId = "message";
	public string childViewButton1Id = "button1";
	public string childViewButton2Id = "button2";
	public string childViewButton1TextId = "button1Text";
	public string childViewButton2TextId = "button2Text";
	
	private GameGuiViewText childViewTitle;
	private GameGuiViewText childViewMessage;
	private GameGuiViewTextureButton childViewButton1;
	private GameGuiViewTextureButton childViewButton2;
	private GameGuiViewText childViewButton1Text;
	private GameGuiViewText childViewButton2Text;

	private bool hasTitle = false;
	private int buttonCount = 0;
	private string touchedButtonText = null;
	
	public IEnumerator ShowMessage(string pTitle, 
									string pMessage, 
									string pBtnText1, 
									string pBtnText2 = null)
	{
		// The title is left out when it is null or empty; an empty second button text also counts
		// as one button.
		hasTitle = !string.IsNullOrEmpty(pTitle);
		buttonCount = string.IsNullOrEmpty(pBtnText2)? 1 : 2;
		
		// Cleared so that parts from an earlier, larger message are not shown again.
		childViews.Clear();
		
		// add title
		if (hasTitle)
		{
			childViewTitle.text = pTitle;
			childViews.Add(childViewTitle);
		}
		
		// add message
		childViewMessage.text = pMessage;
		childViews.Add(childViewMessage);
		
		// add buttons
		childViewButton1Text.text = pBtnText1;
		childViews.Add(childViewButton1);
		childViews.Add(childViewButton1Text);
		
		if (buttonCount < 2)
		{
			// A single button is centred; with two, button1 moves to -0.2 and button2 keeps its
			// own position.
			childViewButton1.position.x = 0.0f;
			childViewButton1Text.position.x = 0.0f;
		}
		else
		{
			childViewButton1.position.x = -0.2f;
			childViewButton1Text.position.x = -0.2f;
			
			childViewButton2Text.text = pBtnText2;
			childViews.Add(childViewButton2);
			childViews.Add(childViewButton2Text);
		}
		
		ResetContent();
		
		yield return StartCoroutine(Showing());
	}
	
	public string GetTouchedButtonText()
	{
		return touchedButtonText;
	}
	
	private IEnumerator Showing()
	{
		foreach (GameGuiView childView in childViews)
		{
			childView.EnableEntry(true);
			childView.SetFadeFactor(1.0f);
			childView.SetState(UIViewState.Show);
		}
		
		EnableEntry(true);
		SetFadeFactor(1.0f);
		SetState(UIViewState.Show);
		
		// Reset before waiting so that an answer from an earlier message does not end this wait at
		// once.
		touchedButtonText = null;
		
		// Checked each fixed update, so the box stays open until a button is touched.
		while (touchedButtonText == null)
		{
			yield return new WaitForFixedUpdate();
		}
		
		foreach (GameGuiView childView in childViews)
		{
			childView.SetState(UIViewState.Hide);
			childView.SetFadeFactor(0.0f);
			childView.EnableEntry(false);
		}
		
		SetState(UIViewState.Hide);
		SetFadeFactor(0.0f);
		EnableEntry(false);
	}
	
	public override void TouchEnded(bool pIsMoved)
	{
		base.TouchEnded(pIsMoved);
		
		// Only a touch on one of the buttons answers; the title or message leaves the box open.
		if (touchedChildView && !pIsMoved)
		{
			if (touchedChildView == childViewButton1)
			{
				touchedButtonText = childViewButton1Text.text;
			}
			else if (touchedChildView == childViewButton2)
			{
				touchedButtonText = childViewButton2Text.text;
			}
		}
	}
	
	protected override void InitContent()
	{
		base.InitContent();
		
		// Both the box and each child are put on the message box layer.
		gameObject.layer = (int)GameObjectLayerId.UI_MessageBox;
	}
	
	protected override void InitAndAddChild(GameGuiView pChildView)
	{
		base.InitAndAddChild(pChildView);
		
		pChildView.gameObject.layer = (int)GameObjectLayerId.UI_MessageBox;
		
		// Each child is matched by id and cast to the type expected for that part, so a matching
		// id on a view of another type throws InvalidCastException; children with other ids only
		// get the layer.
		if (pChildView.id == childViewTitleId)
		{
			childViewTitle = (GameGuiViewText)pChildView;
		}
		else if (pChildView.id == childViewMessageId)
		{
			childViewMessage = (GameGuiViewText)pChildView;
		}
		else if (pChildView.id == childViewButton1Id)
		{
			childViewButton1 = (GameGuiViewTextureButton)pChildView;
		}
		else if (pChildView.id == childViewButton2Id)
		{
			childViewButton2 = (GameGuiViewTextureButton)pChildView;
		}
		else if (pChildView.id == childViewButton1TextId)
		{
			childViewButton1Text = (GameGuiViewText)pChildView;
		}
		else if (pChildView.id == childViewButton2TextId)
		{
			childViewButton2Text = (GameGuiViewText)pChildView;
		}
	}
}
