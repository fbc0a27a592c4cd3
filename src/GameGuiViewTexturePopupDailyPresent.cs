/*
 * A popup for the daily present. SetDailyPresent stores the day count and flower count before Show
 * runs. Show registers with GameDirector, plays the sound, and fades the popup and the background
 * mask in together, then shows the quantity text and the first dailyPresentDays present icons.
 * Hide reverses this and unregisters. InitContent picks the background texture by language and
 * sizes the present slots, which InitAndAddChild fills by matching ids.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Game/UI/GUI View (Texture) - Popup - Daily Present")]
[RequireComponent(typeof(AudioSource))]
public class GameGuiViewTexturePopupDailyPresent : GameGuiViewTexturePopup
{
	public AudioClip showSound;
	public string[] activePresentIds = new string[5];
	public string flowerPresentQuantityId = "flower_present";
	public string backgroundMaskId = "mask";
	public float showDuration = 0.25f;
	
	private GameGuiViewTexture[] activePresentViews;
	private GameGuiViewText flowerPresentQuantityView = null;
	private GameGuiViewTexture backgroundMaskView = null;
	
	private int dailyPresentDays = 0;
	private int flowerPresentQuantity = 0;
	
	public void SetDailyPresent(int pDays, int pFlowerQuantity)
	{
		dailyPresentDays = pDays;
		flowerPresentQuantity = pFlowerQuantity;
	}
	
	public override IEnumerator Show()
	{
		GameDirector.RegisterActivePopup(this);

		state = UIViewState.Appear;
		
		audio.PlayOneShot(showSound);
		
		// The mask starts transparent; its alpha then follows the fade factor times the mask's
		// textureColor alpha.
		Color maskColor = Color.clear;
		backgroundMaskView.guiTexture.color = maskColor;

		guiTexture.enabled = true;
		SetFadeFactor(0);
		UpdateContent();
		
		StartCoroutine(backgroundMaskView.Show());
		
		// damping accumulates fixed time and the lerp fraction is damping / showDuration, so the
		// fade reaches 1 once 0.25 s pass; with a 0.02 s step, the first step gives 0.08.
		float damping = 0f;
		while(fadeFactor < 1)
		{
			yield return new WaitForFixedUpdate();
			
			damping += Time.fixedDeltaTime;
			SetFadeFactor(Mathf.Lerp(fadeFactor, 1, damping / showDuration));
			
			maskColor.a = backgroundMaskView.textureColor.a * fadeFactor;
			backgroundMaskView.guiTexture.color = maskColor;
		}
		
		flowerPresentQuantityView.UpdateText("+ " + flowerPresentQuantity);
		StartCoroutine(flowerPresentQuantityView.Show());
		
		// Shows slots 0 to days - 1, capped at the array length; 0 days shows none.
		for (int i = 0; i < activePresentViews.Length; i++)
		{
			if (i < dailyPresentDays)
			{
				StartCoroutine(activePresentViews[i].Show());
			}
			else
			{
				break;
			}
		}
		
		state = UIViewState.Show;
	}

	public override IEnumerator Hide()
	{
		state = UIViewState.Disappear;
		
		StartCoroutine(flowerPresentQuantityView.Hide());
		
		for (int i = 0; i < activePresentViews.Length; i++)
		{
			if (i < dailyPresentDays)
			{
				StartCoroutine(activePresentViews[i].Hide());
			}
			else
			{
				break;
			}
		}
		
		// Starts from the current mask colour so its RGB is kept while the alpha falls.
		Color maskColor = backgroundMaskView.guiTexture.color;
		
		float damping = 0f;
		while(fadeFactor > 0)
		{
			yield return new WaitForFixedUpdate();
			
			damping += Time.fixedDeltaTime;
			SetFadeFactor(Mathf.Lerp(fadeFactor, 0, damping / showDuration));
			
			maskColor.a = backgroundMaskView.textureColor.a * fadeFactor;
			backgroundMaskView.guiTexture.color = maskColor;
		}
		
		StartCoroutine(backgroundMaskView.Hide());
		
		UpdateContent();
		SetFadeFactor(0);
		guiTexture.enabled = false;
		
		state = UIViewState.Hide;
		
		GameDirector.UnregisterInactivePopup(this);
	}
	
	protected override void InitContent()
	{
		Language currLanguage = GameDirector.GetCurrLanguage();
		if (currLanguage == Language.Chinese)
		{
			texture = Resources.Load("ui_texture_daily_present_zh", typeof(Texture2D)) as Texture2D;
		}
		else
		{
			texture = Resources.Load("ui_texture_daily_present_en", typeof(Texture2D)) as Texture2D;
		}

		base.InitContent();
		
		activePresentViews = new GameGuiViewTexture[activePresentIds.Length];
	}
	
	protected override void InitAndAddChild(GameGuiView pChildView)
	{
		if (pChildView.id == backgroundMaskId)
		{
			backgroundMaskView = (GameGuiViewTexture)pChildView;
		}
		
		if (pChildView.id == flowerPresentQuantityId)
		{
			flowerPresentQuantityView = (GameGuiViewText)pChildView;
		}
		else
		{
			// A child whose id appears in several entries fills each of those slots.
			for (int i = 0; i < activePresentViews.Length; i++)
			{
				if (pChildView.id == activePresentIds[i])
				{
					activePresentViews[i] = (GameGuiViewTexture)pChildView;
				}
			}
		}
		
		base.InitAndAddChild(pChildView);
	}
	
}
