/*
 * A popup that, on Show, registers with GameDirector, starts each child view's own Show, plays the
 * sound and fades itself in over showDuration. Hide fades out first, then starts the children's
 * Hide and unregisters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Game/UI/GUI View (Texture) - Popup - Present")]
[RequireComponent(typeof(AudioSource))]
public class GameGuiViewTexturePopupPresent : GameGuiViewTexturePopup
{
	public AudioClip showSound;
	public float showDuration = 0.25f;
	
	public override IEnumerator Show()
	{
		GameDirector.RegisterActivePopup(this);

		state = UIViewState.Appear;
		guiTexture.enabled = true;
		SetFadeFactor(0, true);
		UpdateContent();
		
		if (childViews != null)
		{
			foreach(GameGuiView childView in childViews)
			{
				StartCoroutine(childView.Show());
			}
		}
		
		audio.PlayOneShot(showSound);
		
		float damping = 0;
		// The lerp fraction grows with accumulated time, so the fade reaches 1 once damping
		// reaches showDuration.
		while(fadeFactor < 1)
		{
			yield return new WaitForFixedUpdate();
			
			damping += Time.fixedDeltaTime;
			SetFadeFactor(Mathf.Lerp(fadeFactor, 1, damping / showDuration), true);
		}
		
		state = UIViewState.Show;
	}

	public override IEnumerator Hide()
	{
		state = UIViewState.Disappear;

		float damping = 0;
		while(fadeFactor > 0)
		{
			yield return new WaitForFixedUpdate();
			
			damping += Time.fixedDeltaTime;
			SetFadeFactor(Mathf.Lerp(fadeFactor, 0, damping / showDuration), true);
		}
		
		// Children are hidden only after the popup's own fade has finished.
		if (childViews != null)
		{
			foreach(GameGuiView childView in childViews)
			{
				StartCoroutine(childView.Hide());
			}
		}
		UpdateContent();
		SetFadeFactor(0, true);
		guiTexture.enabled = false;

		state = UIViewState.Hide;
		
		GameDirector.UnregisterInactivePopup(this);
	}
}
