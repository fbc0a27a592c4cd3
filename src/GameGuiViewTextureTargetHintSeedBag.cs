/*
 * Sizes a hint popup to a fixed pixel size and reveals its children in timed waves. InitContent
 * turns stdSize into a screen fraction before the base sizes the view. InitChilds looks up the
 * arrow child. Show reveals the arrow, then each of the six id groups, with scaleTime between
 * steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameGuiViewTextureTargetHintSeedBag : GameGuiViewTextureTargetHint
{
	public Vector2 stdSize = new Vector2(396f,256f);
	
	public string[] childIds1;
	public string[] childIds2;
	public string[] childIds3;
	public string[] childIds4;
	public string[] childIds5;
	public string[] childIds6;
	
	private GameGuiView arrowView;
	
	public float scaleTime = 0.1f;
	
	protected override void InitContent ()
	{
		// With Screen.width 1024 and a scale factor of 1 this gives 396/1024, about 0.387 of the
		// screen.
		area.width	=	stdSize.x/Screen.width *  GameDirector.SCREEN_SCALE_FACTOR_X;
		area.height =	stdSize.y/Screen.height * GameDirector.SCREEN_SCALE_FACTOR_Y;

		base.InitContent();
	}
	
	protected override void InitChilds ()
	{
		base.InitChilds();
		
		arrowView	= GetChildViewById("arrow");
	}
	
	public override IEnumerator Show ()
	{
		GameDirector.RegisterActivePopup(this);
		
		guiTexture.enabled = true;
		fadeFactor = 1;
		
		UpdateContent();
		
		StartCoroutine(arrowView.Show());
		
		// Seven waits of scaleTime come before the Show state is set: 0.1 gives about 0.7 seconds,
		// plus one frame.
		yield return new WaitForSeconds(scaleTime);
		
	    GameGuiView view = null;
		
		foreach(string id1 in childIds1)
		{
			view = GetChildViewById(id1);
	        StartCoroutine(view.Show());
		}
		
		yield return new WaitForSeconds(scaleTime);
		
		foreach(string id2 in childIds2)
		{
			view = GetChildViewById(id2);
			StartCoroutine(view.Show());
		}
		
		yield return new WaitForSeconds(scaleTime);
		
		foreach(string id3 in childIds3)
		{
			view = GetChildViewById(id3);
			StartCoroutine(view.Show());
		}
		
		yield return new WaitForSeconds(scaleTime);
		
		foreach(string id4 in childIds4)
		{
			view = GetChildViewById(id4);
			StartCoroutine(view.Show());
		}
		
		yield return new WaitForSeconds(scaleTime);
		
		foreach(string id5 in childIds5)
		{
			view = GetChildViewById(id5);
			StartCoroutine(view.Show());
		}
		
		yield return new WaitForSeconds(scaleTime);
		foreach(string id6 in childIds6)
		{
			view = GetChildViewById(id6);
			StartCoroutine(view.Show());
		}
		
		yield return new WaitForSeconds(scaleTime);
				
		yield return null;
		
		state	= UIViewState.Show;
	}
	
	protected override void UpdateContent ()
	{
		base.UpdateContent ();
		
		// Relies on arrowView having been set by InitChilds. The arrow's y is a fraction of the
		// popup height, so 0.5 on a 256-pixel popup gives 128.
		arrowView.positionPixel.y = arrowView.position.y * areaPixel.height;
	}
}
