/*
 * Enumerations with explicit values for tween play direction, when to disable or enable a target,
 * which input event starts an action, and the kind of a parsed JSON value. Nothing here holds
 * logic.
 */
using System;
using UnityEngine;

namespace AnimationOrTween {
	public enum Direction {
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}
	public enum DisableCondition {
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1
	}
	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2
	}
	public enum Trigger {		
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13
	}
}

namespace Boomlagoon.JSON {
	public enum JSONValueType {
		String = 0,
		Number = 1,
		Object = 2,
		Array = 3,
		Boolean = 4,
		Null = 5
	}
}
