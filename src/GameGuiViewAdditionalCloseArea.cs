/*
 * Lets touches just outside a GUI view count as pressing a close item. TouchBegan sets
 * isTouchCloseArea when the base view accepts the touch, no child took it, and the local point
 * lies outside areaPixel. IsTouchedItem then also answers true for closeItemId. InsideTouchArea
 * widens hit testing to closeAreaPixel, which InitContent sizes from closeArea.
 */
using UnityEngine;

[AddComponentMenu("Game/UI/GUI View - Additional CloseArea")]
public class GameGuiViewAdditionalCloseArea : GameGuiView 
{
    public	string	    closeItemId			= "close";   // default close id
    public	Rect	    closeArea		= new Rect(0,0,0,0);
	
	protected bool 		isTouchCloseArea;
	protected Rect		closeAreaPixel	= new Rect(0,0,0,0);
	
	//-------------------------------
	//	interface
	//-------------------------------

	public override bool InsideTouchArea (Vector2 pPosition)
	{
		bool crtResult = base.InsideTouchArea(pPosition);
		if(crtResult) return true;
		
		return closeAreaPixel.Contains(pPosition);
	}
	
	public override bool IsTouchedItem (string pItemId)
	{
		bool crtResult = base.IsTouchedItem(pItemId);
		if(!crtResult && isTouchCloseArea)
		{
			crtResult = closeItemId == pItemId;
		}
		
		return crtResult;
	}	
	
	public override bool TouchBegan (Vector2 pTouchPosition)
	{
		bool crtResult	= base.TouchBegan(pTouchPosition);
		
		isTouchCloseArea	= false;
		
		if(crtResult && touchedChildView == null)
		{
			pTouchPosition.x -= positionPixel.x;
			pTouchPosition.y -= positionPixel.y;

			if(!areaPixel.Contains(pTouchPosition))
			{
				isTouchCloseArea = true;
			}
		}
		
		return crtResult;
	}	
	
	//-------------------------------
	//	protected
	//-------------------------------
	
	protected override void InitContent ()
	{
		base.InitContent();
		
		closeAreaPixel.width	=	closeArea.width *	parentWidthPixel;
		closeAreaPixel.height	=	closeArea.height *	parentHeightPixel;
		// x and y scale by the close area's own pixel size, not the parent's: closeArea (0.5, 0,
		// 0.5, 1) on a 1024-wide parent gives width 512 and x 256.
		closeAreaPixel.x		=	closeArea.x *		closeAreaPixel.width;
		closeAreaPixel.y		=	closeArea.y	*		closeAreaPixel.height;
	}
}
