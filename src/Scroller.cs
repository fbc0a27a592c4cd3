/*
 * Tracks a scroll position clamped to a range. ScrollStart sets a clamped target, and the next
 * ScrollTick jumps straight to it.
 */
using UnityEngine;

public class Scroller 
{
	public bool 	isScrolling;

	protected float boundMin;
	protected float boundMax;
	protected float currPosition;
	protected float targetPosition;
	protected float deltaPosition;
	
	public void SetScrollBound(float pMin, float pMax)
	{
		boundMin	=	pMin;
		boundMax	=	pMax;
		// Reversed bounds collapse to pMin.
		if(boundMax < boundMin) boundMax = boundMin;
	}
	
	public void SetCurrPosition(float pPos)
	{
		currPosition	=	Mathf.Clamp(pPos, boundMin, boundMax);
		targetPosition	=	currPosition;
	}
	
	public float GetCurrPosition()
	{
		return currPosition;
	}
	
	public void ScrollStart(float pDistance)
	{
		// With bounds 0 to 100 and position 90, a distance of 30 targets 100.
		targetPosition	=	Mathf.Clamp(currPosition + pDistance, boundMin, boundMax);
		isScrolling		= 	true;
	}
	
	public void ScrollTick()
	{
		if(isScrolling)
		{
			currPosition = targetPosition;
			isScrolling = false;
		}
	}
}
