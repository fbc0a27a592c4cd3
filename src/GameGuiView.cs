/*
 * Lays out a tree of GUI views whose positions and areas are fractions of the parent view, or of
 * the screen at the root, converted to pixels at initialization. Views with a viewId register in
 * the director's scene view table, through which other actions call Show and Hide. Initialization
 * starts at the root: a child's Init climbs to the topmost view, whose InitByParent lays out each
 * active child in turn. Touches are converted to each view's local coordinates and handed to the
 * first child that accepts them, and drags feed per-axis scrollers that shift draggable children
 * every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Links a view id's tag and data to the live view; viewEntry is set in Awake and cleared in
/// OnDestroy.
/// </summary>
public class SceneViewProfile {
	public string			viewTag;
	public string			viewData;
	public GameGuiView 		viewEntry;
}

[AddComponentMenu ("Game/UI/GUI View")]
public class GameGuiView : MonoBehaviour {

	public SceneViewId			viewId;
	public string	    		id;
	public bool					showOnStart = true;
	public Vector2				position = Vector2.zero;		// relative position
	/// <summary>
	/// The x and y values are offsets in units of the view's own size; InitContent folds them into
	/// position and resets them to -0.5, so the area is centered on position.
	/// </summary>
	public Rect					area = new Rect (-0.5f, -0.5f, 0, 0);		// relative area
	public Vector2 				positionPixel = Vector2.zero;   // absolute position in pixel
	public Rect					areaPixel = new Rect (0,0,0,0);	// absolute area in pixel	
	public int					drawLayer = 1;
	public UITouchType 			touchType = UITouchType.None;
	public bool					captureTouchInTouchArea = true;
	public Rect					dragArea = new Rect (-0.5f,-0.5f, 1, 1);		// drag area for scroll
	
	protected SceneViewProfile	viewInfo = null;
	protected UIViewState 		state = UIViewState.Hide;
	protected bool 				initialized = false;
	protected float 			fadeFactor = 1;
	protected GameGuiView		parentView;
	protected List<GameGuiView> childViews;
	protected int				depth;			// hierarchical depth in tree
	/// <summary>
	/// Used as the local z in InitContent; see InitLayerDepth for how it is built.
	/// </summary>
	protected float				depthLayer;
	protected float				parentWidthPixel;
	protected float				parentHeightPixel;
	protected Rect				touchAreaPixel = new Rect (0,0,0,0);  // scene event can be captured by UIView
	protected Rect				dragAreaPixel = new Rect (0,0,0,0);	 // scene event can be used to drag the scroller
	protected Rect				canDraggedChildAreaPixel = new Rect (0,0,0,0); // scene event can pass to scroller
	protected Scroller			scrollerHorizontally;
	protected Scroller			scrollerVertically;
	protected GameGuiView		touchedChildView;
	/// <summary>
	/// Set in TouchBegan when the touch falls inside the drag area; TouchMoved scrolls only in that
	/// case.
	/// </summary>
	protected bool				isTouchedDragArea;

	private int 				viewParamName = -1;

	public int ViewParamName {
		get {
			return viewParamName;
		}
		set {
			viewParamName = value;
		}
	}
	
	void Awake () 
	{
		// avoid nesting unsupported layout element problem in build.
		useGUILayout = false;
		
		// register to game director
		if (viewId != SceneViewId.Unknown) {
			// A matching profile gets this view as its entry and gives its tag to the game object.
			viewInfo = GameDirector.GetSceneViewInfo (viewId);
			if (viewInfo != null) {
				viewInfo.viewEntry = this;
				gameObject.tag = viewInfo.viewTag;
			}
		}
	}
	
	void Start () 
	{
		// Every view's Start calls Init; the initialized flag makes the calls after the first one
		// on a tree return at once.
		Init ();
	}
	
	void Update () 
	{
		// Scrolling runs first so that UpdateContent sees the positions moved this frame.
		ScrollProcess ();
		UpdateProcess ();
	}

	/// <summary>
	/// Clears the entry so the table does not keep pointing at a destroyed view.
	/// </summary>
	void OnDestroy ()
	{
		// unregister from game director
		if (viewInfo != null) {
			viewInfo.viewEntry = null;
		}
	}

	/// <summary>
	/// With pIsRecursively, the same factor reaches every descendant in the child lists; the
	/// one-argument overload sets only this view.
	/// </summary>
	public void SetFadeFactor (float pFactor, bool pIsRecursively)
	{
		fadeFactor = pFactor;
		if (!pIsRecursively)
			return;
		if (childViews == null)
			return;
		foreach (GameGuiView childView in childViews) {
			childView.SetFadeFactor (fadeFactor, true);
		}
	}
	
	public void SetFadeFactor (float pFactor)
	{
		SetFadeFactor (pFactor, false);
	}

	public void SetState (UIViewState pState)
	{
		state = pState;
	}

	public virtual void EnableEntry (bool pEnabled)
	{
	}

	/// <summary>
	/// Reruns the layout for this view and each descendant. InitContent adds no further area offset
	/// on reruns, because it has already reset area.x and area.y to -0.5.
	/// </summary>
	public void ResetContent ()
	{
		InitContent ();
		if (childViews == null)
			return;
		foreach (GameGuiView childView in childViews) {
			childView.ResetContent ();
		}
	}

	/// <summary>
	/// Sums pixel positions up the parent chain; each one is relative to its parent, so the total
	/// is relative to the root's parent space.
	/// </summary>
	public virtual Vector2 GetPositionRelativeRoot ()
	{
		if (!parentView)
			return positionPixel;
		return positionPixel + parentView.GetPositionRelativeRoot ();
	}

	public virtual Rect GetAreaPixel ()
	{
		return areaPixel;
	}

	/// <summary>
	/// Searches direct children only and returns the first id match; returns null before any
	/// children are listed.
	/// </summary>
	public GameGuiView GetChildViewById (string pViewId)
	{
		if (childViews == null)
			return null;
		foreach (GameGuiView childView in childViews) {
			if (childView.id == pViewId)
				return childView;
		}
		return null;
	}

	public virtual bool InsideTouchArea (Vector2 pPosition)
	{
		return touchAreaPixel.Contains (pPosition);
	}

	public virtual bool InsideDragArea (Vector2 pPosition)
	{
		return dragAreaPixel.Contains (pPosition);
	}

	public virtual bool IsTouchedItem (string pItemId)
	{
		if (touchedChildView == null)
			return false;
		return touchedChildView.id.Equals (pItemId);
	}

	/// <summary>
	/// Clears the previous touched child and drag flag first, so a rejected touch leaves no stale
	/// target behind.
	/// </summary>
	public virtual bool TouchBegan (Vector2 pTouchPosition)
	{
		touchedChildView = null;
		isTouchedDragArea = false;
		
		if (state != UIViewState.Show)
			return false;
		// Only a shown view with a touch type takes part. The incoming position is then made local
		// by subtracting positionPixel, giving a space where areaPixel is centered on zero.
		if (touchType == UITouchType.None)
			return false;

		// relative pTouchPosition to this UIView's position
		pTouchPosition.x -= positionPixel.x;
		pTouchPosition.y -= positionPixel.y;
		
		if (!InsideTouchArea (pTouchPosition)) {
			return false;
		}
		
		// A view that has no child list answers with captureTouchInTouchArea.
		if (childViews == null)
			return captureTouchInTouchArea;
		
		isTouchedDragArea = InsideDragArea (pTouchPosition);
		
		// Children are tried in list order, and the first to accept becomes the touched child, so
		// later overlapping children never see the touch.
		foreach (GameGuiView childView in childViews) {
			if (childView.touchType == UITouchType.None) {
				continue;
			}
			
			if (!childView.gameObject.activeInHierarchy) {
				continue;
			}

			// TouchBegan save this view and pTouchPosition's info.
			if (childView.TouchBegan (pTouchPosition)) {
				GameDirector.ShowHints( "touch child view: " + childView.name + childView.state);
				touchedChildView = childView;
				return true;
			}			
		}		

		// When no child takes the touch, captureTouchInTouchArea decides whether this view
		// swallows it.
		return captureTouchInTouchArea;
	}
	
	public virtual void TouchMoved (Vector2 pDeltaPosition)
	{	
		// Only a touch that began in the drag area scrolls or is forwarded to the touched child.
		if (!isTouchedDragArea)
			return;

		if (scrollerHorizontally != null) {
			scrollerHorizontally.ScrollStart (pDeltaPosition.x);
		}
		
		if (scrollerVertically != null) {
			scrollerVertically.ScrollStart (pDeltaPosition.y);
		}

		if (touchedChildView)
			touchedChildView.TouchMoved (pDeltaPosition);
	}
	
	public virtual void TouchEnded (bool pIsMoved)
	{		
		if (touchedChildView != null) {
			touchedChildView.TouchEnded (pIsMoved);
		}
	}

	public bool IsHided ()
	{
		return state == UIViewState.Hide;
	}

	public bool IsShowed ()
	{
		return state == UIViewState.Show;
	}
	
	/// <summary>
	/// Children start their own Show, and this view's state changes one frame later, so IsShowed
	/// and TouchBegan still see the old state during that frame.
	/// </summary>
	public virtual IEnumerator Show ()
	{
		if (childViews != null) {
			foreach (GameGuiView childView in childViews) {
				StartCoroutine (childView.Show ());
			}
		}
		
		yield return null;
		
		state = UIViewState.Show;
	}
	
	public virtual IEnumerator Hide ()
	{
		if (childViews != null) {
			foreach (GameGuiView childView in childViews) {
				StartCoroutine (childView.Hide ());
			}
		}
		
		yield return null;
		
		state = UIViewState.Hide;
	}

	/// <summary>
	/// A view under another GameGuiView defers to its parent's Init, which recurses up to the root;
	/// the root's InitByParent then reaches this view through InitChilds.
	/// </summary>
	protected void Init ()
	{
		if (initialized)
			return;
		
		if (transform.parent) {
			parentView = transform.parent.GetComponent <GameGuiView> ();
			if (parentView) {
				parentView.Init ();
				return;
			}			
		}
	
		InitByParent (null);
	}
	
	/// <summary>
	/// The order matters: depth needs the parent's depth, layout needs the parent pixel size set by
	/// InitLayerDepth, and child layout needs this view's pixel areas.
	/// </summary>
	public void InitByParent (GameGuiView pParentView)
	{		
		gameObject.layer = (int)GameObjectLayerId.UI;

		parentView = pParentView;
				
		InitLayerDepth ();

		InitContent ();
		
		InitChilds ();

		initialized = true;

		// Only active views show themselves, and each child does the same inside InitChilds.
		if (showOnStart && gameObject.activeInHierarchy) {
			StartCoroutine (Show ());
		}
	}

	protected void InitLayerDepth ()
	{
		if (parentView) {
			depth = parentView.depth + 1;
			// Each depth level takes 6 bits of fraction. A root with drawLayer 1 gets 1, a child
			// with drawLayer 2 gets 1 + 2/64 = 1.03125, and its child with drawLayer 1 adds
			// 1/4096.
			depthLayer = parentView.depthLayer + ((float)drawLayer / (1 << (depth * 6)));
			parentWidthPixel = parentView.areaPixel.width;
			parentHeightPixel = parentView.areaPixel.height;
		} else {
			depth = 0;
			depthLayer = drawLayer;
			parentWidthPixel = Screen.width;
			parentHeightPixel = Screen.height;			
		}		
	}
	
	protected virtual void InitContent ()
	{
		// Folds the area offset into position: area.x 0 with width 0.4 moves position.x by 0.5 *
		// 0.4 = 0.2, while the default -0.5 adds nothing.
		position.x += (area.x + .5f) * area.width;
		position.y += (area.y + .5f) * area.height;
		
		area.x = -.5f;
		area.y = -.5f;
		
		positionPixel.x = position.x * parentWidthPixel;
		positionPixel.y = position.y * parentHeightPixel;

		// With a parent 800 px wide and an area.width of 0.25, the view is 200 px wide and
		// areaPixel.x is -100, centered on positionPixel.
		areaPixel.width = area.width * parentWidthPixel;
		areaPixel.height = area.height * parentHeightPixel;
		areaPixel.x = area.x * areaPixel.width;
		areaPixel.y = area.y * areaPixel.height;
		
		// Starts equal to the view's area; InitAndAddChild grows it to cover touchable children.
		touchAreaPixel = areaPixel;

		// dragArea is a fraction of this view's own area; the default (-0.5, -0.5, 1, 1) gives
		// exactly areaPixel.
		dragAreaPixel.width = dragArea.width * areaPixel.width;
		dragAreaPixel.height = dragArea.height * areaPixel.height;
		dragAreaPixel.x = dragArea.x * areaPixel.width;
		dragAreaPixel.y = dragArea.y * areaPixel.height;

		// depthLayer becomes the local z of the transform.
		transform.localPosition = new Vector3(.5f, .5f, depthLayer);
		transform.localEulerAngles = Vector3.zero;
		transform.localScale = Vector3.zero;
	}

	protected virtual void InitChilds ()
	{
		// A child list is created whenever the transform has children, even if none carries a
		// view, which lets TouchBegan and ScrollProcess pass their null checks.
		int childCount = transform.childCount;
		
		if (childCount <= 0)
			return;
		
		if (childViews != null) {
			childViews.Clear ();				
		} else {
			childViews = new List <GameGuiView> (childCount);			
		}
		
		// Starts from the drag area and grows to the union of the draggable children.
		canDraggedChildAreaPixel = dragAreaPixel;
		
		foreach (Transform childTrans in transform) {
			GameGuiView childView = childTrans.GetComponent <GameGuiView> ();
			if (childView) {
				InitAndAddChild (childView);
			}
		}
		
		// A scroller exists only when the content is wider than the drag area. For example, a drag
		// area at x -100 with width 200 and content at x -100 with width 500 give bounds of -400
		// to -100, starting at -100. The content can then slide left until its right edge meets
		// the drag area's right edge.
		if (canDraggedChildAreaPixel.width > dragAreaPixel.width) {
			if (scrollerHorizontally == null) {
				scrollerHorizontally = new Scroller ();
			}
			scrollerHorizontally.SetScrollBound (dragAreaPixel.x + dragAreaPixel.width - canDraggedChildAreaPixel.width, dragAreaPixel.x);
			scrollerHorizontally.SetCurrPosition (canDraggedChildAreaPixel.x);
		} else {
			scrollerHorizontally = null;
		}
		
		if (canDraggedChildAreaPixel.height > dragAreaPixel.height) {
			if (scrollerVertically == null) {
				scrollerVertically = new Scroller ();
			}
			scrollerVertically.SetScrollBound (dragAreaPixel.y + dragAreaPixel.height - canDraggedChildAreaPixel.height, dragAreaPixel.y);
			scrollerVertically.SetCurrPosition (canDraggedChildAreaPixel.y);
		} else {
			scrollerVertically = null;
		}
	}
	
	protected virtual void InitAndAddChild (GameGuiView pChildView)
	{
		// Inactive children are skipped entirely: they are not laid out, not listed and not
		// counted in the touch or drag areas.
		if (!pChildView.gameObject.activeInHierarchy) {
			return;
		}
			
		pChildView.InitByParent (this);
		childViews.Add (pChildView);
		
		// CanTouch children widen the touch area on both axes; drag children widen the draggable
		// content area along their drag axes only.
		switch (pChildView.touchType) {
		case UITouchType.CanTouch:
			NormalizeAreaByChildPositionAndArea (ref touchAreaPixel, pChildView.positionPixel, pChildView.GetAreaPixel (), true, true);
			break;
		case UITouchType.CanDragHorizontally:
			NormalizeAreaByChildPositionAndArea (ref canDraggedChildAreaPixel, pChildView.positionPixel, pChildView.GetAreaPixel (), true, false);
			break;
		case UITouchType.CanDragVertically:
			NormalizeAreaByChildPositionAndArea (ref canDraggedChildAreaPixel, pChildView.positionPixel, pChildView.GetAreaPixel (), false, true);
			break;
		case UITouchType.CanDragFreely:
			NormalizeAreaByChildPositionAndArea (ref canDraggedChildAreaPixel, pChildView.positionPixel, pChildView.GetAreaPixel (), true, true);
			break;
		}
	}

	protected virtual void MovePosition (Vector2 pDeltaPosition)
	{
		// Keeps the relative position in step with the pixel position, so a later InitContent
		// keeps the scrolled place.
		positionPixel += pDeltaPosition;
		if (parentView) {		
			position.x = positionPixel.x / parentView.areaPixel.width;
			position.y = positionPixel.y / parentView.areaPixel.height;
		} else {
			position.x = positionPixel.x / Screen.width;
			position.y = positionPixel.y / Screen.height;
		}
	}

	protected virtual void UpdateProcess ()
	{
		UpdateContent ();

		if (childViews == null)
			return;
			
		foreach (GameGuiView childView in childViews) {
			childView.UpdateContent ();
		}	
	}

	protected void ScrollProcess ()
	{
		if (childViews == null)
			return;

		// Each scroller advances one tick; the offset is the change from the previously stored
		// content position, which is then updated.
		bool scrolledHorizontally = false;
		float offsetX = 0;
		if (scrollerHorizontally != null && scrollerHorizontally.isScrolling) {
			scrolledHorizontally = true;
			
			scrollerHorizontally.ScrollTick ();
			offsetX = scrollerHorizontally.GetCurrPosition () - canDraggedChildAreaPixel.x;
			canDraggedChildAreaPixel.x = scrollerHorizontally.GetCurrPosition ();
		}
		
		bool scrolledVertically = false;
		float offsetY = 0;
		if (scrollerVertically != null && scrollerVertically.isScrolling) {
			scrolledVertically = true;
			
			scrollerVertically.ScrollTick ();
			offsetY = scrollerVertically.GetCurrPosition () - canDraggedChildAreaPixel.y ;
			canDraggedChildAreaPixel.y = scrollerVertically.GetCurrPosition ();
		}
		
		if (!scrolledHorizontally && !scrolledVertically)
			return;
			
		// Children move by the scroll offset on their own axes; CanDragFreely children get both
		// offsets, with 0 for an axis that is not scrolling.
		foreach (GameGuiView childView in childViews) {
			switch(childView.touchType) {
			case UITouchType.CanDragHorizontally:
				if (scrolledHorizontally) {
					childView.MovePosition (new Vector2 (offsetX, 0));
				}
				break;
			case UITouchType.CanDragVertically:	
				if (scrolledVertically) {
					childView.MovePosition (new Vector2 (0, offsetY));
				}
				break;
			case UITouchType.CanDragFreely:
				childView.MovePosition (new Vector2 (offsetX, offsetY));
				break;
			}
		}
	}

	protected virtual void UpdateContent ()
	{				
	}

	/// <summary>
	/// Grows pArea to include the child's rect on the chosen axes and never shrinks it. For
	/// example, an area at x 0 with width 100 and a child spanning -20 to 50 give x -20 and width
	/// 120.
	/// </summary>
	protected void NormalizeAreaByChildPositionAndArea (ref Rect pArea, Vector2 pChildPosition, Rect pChildArea, bool pIsHorizontal, bool pIsVertical)
	{
		if (pIsHorizontal) {
			// The child's area is relative to its position, so adding the two gives its rect in
			// this view's space.
			float tmpStartX = pChildPosition.x + pChildArea.x;
			float tmpEndX = tmpStartX + pChildArea.width;
			if (tmpStartX < pArea.x) {
				pArea.width 	+= (pArea.x - tmpStartX);
				pArea.x 		= tmpStartX;
			}
			if (tmpEndX > pArea.x + pArea.width) {
				pArea.width = tmpEndX - pArea.x;
			}
		}
		
		if (pIsVertical) {
			float tmpStartY = pChildPosition.y + pChildArea.y;
			float tmpEndY = tmpStartY + pChildArea.height;
			if (tmpStartY < pArea.y) {
				pArea.height 	+= (pArea.y - tmpStartY);
				pArea.y 		= tmpStartY;
			}
			if (tmpEndY > pArea.y + pArea.height) {
				pArea.height = tmpEndY - pArea.y;
			}
		}
	}
}
