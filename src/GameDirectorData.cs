using UnityEngine;

/// <summary>
/// ゲームアクションの実行中の状態
/// </summary>
public enum ActionExecutionState
{
	Non,

	//% 実行中。
	Running,
	//% 中断中。
	Suspended,
}

/// <summary>
/// ゲームアクションに対してのインタラクション
/// </summary>
public enum ActionInteraction
{
	NonInteraction,

	//% 再実行。
	InterruptSelf,
	//% 自分を中断する。
	SuspendSelf,
	//% 他のアクションを中断。
	SuspendOther,
	//% 他のアクションを再実行する。
	InterruptOther,
}

/// <summary>
/// ゲーム内実行中のアクションの種類
/// </summary>
public enum ActionType
{
	/// <summary>
	/// Non is the zero default. Values follow declaration order, so inserting an entry renumbers
	/// every later one.
	/// </summary>
	Non,

	SwitchScene,
	CharacterChangeCategory,
	CharacterDance,
	CharacterEatFood,
	CharacterGoToBed,
	CharacterWakeUp,
	CharacterWalkOnFloor,
	CharacterSwitchIdleState,
	CDTurnOnOff,
	ClockRingOff,
	TableLampOpenClose,
	PromptBubbleShow,
	FoodPopupOpenClose,
	CharacterEnterBathTub,
	CharacterLeaveBathTub,
	CharacterWash,
	CharacterPlayDuck,
	InterruptSelfIfSameRunning,

	CharacterFarmWork, //農作業 

	ShowUIMenu,//ui移動 

	SwitchCamera, //風景移動
}

/// <summary>
/// アクションの実行におけるイベント
/// </summary>
public enum ActionExecutionEvent
{
	Non,

	//% 中断イベント。
	Interrupt,
	//% 中断イベント。
	Suspend,
	//% 再開イベント。
	Resume,
}

/// <summary> 操作上のエリアを差し替える際、建物選択時のボタンの種類を指定する際に使う。 </summary>
public enum CameraHudGameButtonTextureId
{
	BedRoom,
	BathRoom,
	WashTable,
	BathTube,
	Outdoor,
	Farmland,
	Swing,
}

/// <summary> 操作上のエリアを差し替える際、シーン移行ボタンの種類を指定する際に使う。 </summary>
public enum CameraHudSceneButtonTextureId
{
	/// <summary>
	/// Order differs from CameraHudGameButtonTextureId, so casting between the two by integer
	/// mismatches Bathroom and Bedroom.
	/// </summary>
	Bathroom,
	Bedroom,
	Outdoor,
	Farmland,
	Swing,
}
