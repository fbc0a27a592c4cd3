/*
 * Shows a text view at full alpha for displayTime seconds, then fades it over fadeTime while
 * moving it by speed pixels per fixed step. It then destroys its GameObject, so each instance is
 * shown once.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/UI/GUI View (Text) - Fade Out")]
public class GameGuiViewTextFadeOut : GameGuiViewText
{
	public Color displayColor		= Color.white;
	public float displayTime	= 2.0f;
	public float fadeTime	= 3.0f;
	public float speed		= 1f;
	
	public override IEnumerator Show ()
	{
		guiText.enabled = true;
		fadeFactor = 1;
		
		UpdateContent();
		
		float time 		= 	0f;
		float textAlpha	= 	1f;
		
		displayColor.a = textAlpha;
		guiText.material.color = displayColor;
		
		yield return new WaitForSeconds(displayTime);
		
		while(time < fadeTime)
		{
			yield return new WaitForFixedUpdate();
			time += Time.fixedDeltaTime;
			// Once time reaches fadeTime the factor is at least 1, so the last step lands on zero
			// alpha.
			textAlpha = Mathf.Lerp(textAlpha, 0f, time/fadeTime);
			displayColor.a = textAlpha;
			guiText.material.color = displayColor;
			positionPixel.y += speed;
		}
		
		displayColor.a = 0f;
		guiText.material.color = displayColor;
		
		guiText.enabled	= false;
		
		GameObject.Destroy(gameObject);
	}
	
	public void UpdatePosition()
	{
		InitContent();
	}
}
