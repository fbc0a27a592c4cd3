/*
 * Slides a screenshot popup in from above and out again, fading a background mask view in step.
 * InitAndAddChild leaves out the share and contest buttons when GameDirector.IsRestrictForCOPPA is
 * true. It keeps references to the content, mask and facebook children, which Show, Hide and
 * UpdateScreenshot rely on. Show and Hide register and unregister the popup with GameDirector
 * around the animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Game/UI/GUI View (Texture) - Popup - Screenshot")]
public class GameGuiViewTexturePopupScreenshot : GameGuiViewTexturePopup
{
	public Texture2D 		chineseFacebookTexture = null;
	
	private GameGuiViewTexture screenshotContentView = null;
	private GameGuiViewTexture backgroundMaskView = null;
	private GameGuiViewTextureButton facebookButton = null;
	
	public string screenshotContentId 	=	"content";
	public string backgroundMaskId 		= 	"mask";
	
	public string facebookButtonId 		=	"facebook";
	public string instagramButtonId 	=	"instagram";
	public string mailButtonId			=	"mail";
	public string contestButtonId		=	"contest";
	public string albumButtonId    		= 	"album";
	
	//-------------------------------
	//	interface
	//-------------------------------
	
	public void UpdateScreenshot (Texture2D pScreenshot)
	{
		// Needs a child with screenshotContentId to have been added; otherwise the reference is
		// still null.
		screenshotContentView.UpdateTexture(pScreenshot);
	}
	
	public override IEnumerator Show ()
	{
		GameDirector.RegisterActivePopup(this);
		
        state = UIViewState.Appear;
		// The popup starts 1.2 heights away, so a 500-pixel-high popup starts at 600.
		float moveDistance = areaPixel.height * 1.2f;
		positionPixel.y = moveDistance;
		
		backgroundMaskView.positionPixel.y = - positionPixel.y;
		
		Color	maskColor = Color.clear;
		backgroundMaskView.guiTexture.color = maskColor;
		
		guiTexture.enabled = true;
		fadeFactor = 1;
		
		UpdateContent();
		
		if(childViews != null)
		{
			foreach(GameGuiView childView in childViews)
			{
				StartCoroutine(childView.Show());
			}
		}
			
		float damping = 0;
		while(positionPixel.y > 0)
		{
			yield return new WaitForFixedUpdate();
			
			damping += Time.fixedDeltaTime;
			// The loop ends because damping grows by fixedDeltaTime each step, and Lerp returns
			// exactly 0 once damping reaches 1. That takes about 50 steps at a 0.02 s fixed step;
			// a factor below 1 alone would never reach 0.
			positionPixel.y = Mathf.Lerp(positionPixel.y, 0, damping);
			backgroundMaskView.positionPixel.y = - positionPixel.y;
			
			// Mask alpha follows how far the popup has travelled. With moveDistance 600 and y at
			// 300 it is half the mask texture's own alpha, and it is full at y 0.
			maskColor.a = backgroundMaskView.textureColor.a * (moveDistance - positionPixel.y) / moveDistance;
			backgroundMaskView.guiTexture.color = maskColor;
		}
			        
        	state	= UIViewState.Show;
	}
	
	public override IEnumerator Hide ()
	{
		state		= UIViewState.Disappear;

		float moveDistance = areaPixel.height * 1.2f;
		positionPixel.y = 0;
		
		backgroundMaskView.positionPixel.y = - positionPixel.y;
		
		Color	maskColor = backgroundMaskView.textureColor;
		backgroundMaskView.guiTexture.color = maskColor;
		
		float damping = 0;
		while(positionPixel.y < moveDistance)
		{
			yield return new WaitForFixedUpdate();
			
			damping += Time.fixedDeltaTime;
			// Ends the same way as the loop in Show: once damping reaches 1, y equals moveDistance
			// exactly.
			positionPixel.y = Mathf.Lerp(positionPixel.y, moveDistance, damping);
			backgroundMaskView.positionPixel.y = - positionPixel.y;
			
			maskColor.a = backgroundMaskView.textureColor.a * (moveDistance - positionPixel.y) / moveDistance;
			backgroundMaskView.guiTexture.color = maskColor;
		}
		
	    // Children are hidden only after the slide-out finishes, whereas Show starts them before
	    // sliding in.
	    if(childViews != null)
	    {
			foreach(GameGuiView childView in childViews)
			{
				StartCoroutine(childView.Hide());
			}
	    }
		
		fadeFactor = 0;
		UpdateContent();
		
		guiTexture.enabled	= false;
		state	= UIViewState.Hide;
		
		GameDirector.UnregisterInactivePopup(this);
	}
	
	
	//-------------------------------
	//	protected
	//-------------------------------
	
	protected override void InitAndAddChild (GameGuiView pChildView)
	{
		if(GameDirector.IsRestrictForCOPPA())
		{
			// Returning before base.InitAndAddChild leaves these children unadded.
			if( pChildView.id == facebookButtonId ||
			    pChildView.id == instagramButtonId ||
				pChildView.id == mailButtonId ||
				pChildView.id == contestButtonId
			)
				return;

			if(pChildView.id == albumButtonId)
			{
				// With the other buttons removed, the album button is moved to x 0.
				pChildView.position.x = 0f;
			}
		}
		
		base.InitAndAddChild(pChildView);
		if(pChildView.id == screenshotContentId)
		{
			screenshotContentView = (GameGuiViewTexture)pChildView;
		}
		else if(pChildView.id == backgroundMaskId)
		{
			backgroundMaskView = (GameGuiViewTexture)pChildView;
		}
		else if(pChildView.id == facebookButtonId)
		{
			facebookButton = (GameGuiViewTextureButton)pChildView;
			if(GameDirector.GetCurrLanguage() == Language.Chinese)
			{
				// Both the view's texture field and its GUITexture are replaced, so the Chinese
				// image is used for this button.
				facebookButton.texture = chineseFacebookTexture;
				facebookButton.guiTexture.texture = facebookButton.texture;
			}
		}
	}
	
	//-------------------------------
	//	private
	//-------------------------------
	
}
