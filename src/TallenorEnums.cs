/*
 * Game-wide enumerations and one callback interface. They cover character animations, outfits,
 * states, farming, food, store products, scenes, UI views and stat levels. Members carry explicit
 * values, and several enums name the same things with different numbers, so converting between
 * them needs an offset or a mapping rather than a plain cast. IGameActionReceiver is the only type
 * here with a method; it receives a GameAction together with an interrupted flag and an int that
 * defaults to -1.
 */
using UnityEngine;

/// <summary>
/// Character animation.
/// </summary>
public enum CharacterAnimation {
	/// <summary>
	/// None is 0, so a field of this type that was never assigned reads as None. The other members
	/// run 1 to 70 in declaration order.
	/// </summary>
	None = 0,
	Idle_Normal = 1,
	Idle_Normal0To1 = 2,
	Idle_Normal1 = 3,
	Idle_Normal1To0 = 4,
	Idle_NormalToSleepy = 5,
	Idle_Sleepy = 6,
	Idle_Sleepy1 = 7,
	Idle_SleepyToNormal = 8,
	Idle_NormalToHungry = 9,
	Idle_Hungry = 10,
	Idle_Hungry1 = 11,
	Idle_HungryToNormal = 12,
	Walk = 13,
	GoToSleep = 14,
	WakeUp = 15,
	Dance = 16,
	EatFood = 17,
	PullBathCurtain = 18,
	BathIdle = 19,
	BathPlaySponge = 20,
	BathPlayBubble = 21,
	BathPlayDuck = 22,
	WashIdle = 23,
	WashIdleSpecial = 24,
	WashFace = 25,
	WashHand = 26,
	BrushTeeth = 27,
	GuessCatchItem = 28,
	GuessIdle = 29,
	GuessShowResult = 30,
	Kiss = 31,
	TouchBody = 32,
	RPS_Prepare = 33,
	RPS_Idle = 34,
	RPS_Play = 35,
	RPS_ShowResult = 36,
	BrushTeeth_TakeUpBrushGreen = 37,
	BrushTeeth_TakeUpBrushBlue = 38,
	BrushTeeth_TakeUpBrushPink = 39,
	BrushTeeth_PutDownBrushGreen = 40,
	BrushTeeth_PutDownBrushBlue = 41,
	BrushTeeth_PutDownBrushPink = 42,
	BrushTeeth_CoatPasteMint = 43,
	BrushTeeth_CoatPasteOrange = 44,
	BrushTeeth_CoatPasteStrawberry = 45,
	Refuse = 46,
	LookPromptBubble = 47,
	SleepIdle = 48,
	Pose_Photo1 = 49,
	Pose_Photo2 = 50,
	Pose_Photo3 = 51,
	Pose_Sticker1 = 52,
	Pose_Sticker2 = 53,
	Pose_Sticker3 = 54,
	Pose_Sticker4 = 55,
	Pose_Sticker5 = 56,
	/// <summary>
	/// At 57 this sits between Pose_Sticker5 (56) and Pose_Sticker6 (58). A range test from
	/// Pose_Sticker1 to Pose_Sticker6 would therefore also match it.
	/// </summary>
	LookPromptBubble_Right = 57,
	Pose_Sticker6 = 58,
	Farmland_Seed = 59,
	Farmland_Water = 60,
	Farmland_Weed = 61,
	Farmland_Fertilize = 62,
	Farmland_Harvest = 63,
	GrassWalk = 64,
	Swing_Idle = 65,
	Swing_Enter = 66,
	Swing_Exit = 67,
	Swing_Idle2 = 68,
	Swing_Fly = 69,
	Swing_Fly2 = 70
}

public enum CharacterCategory {
	/// <summary>
	/// These numbers don't match the Clothes_ members of ProductId. For example, Pajamas is 1 here
	/// but Clothes_Pajamas is 27, and Bathed has no Clothes_ counterpart at all.
	/// </summary>
	Unknown = 0,
	Pajamas = 1,
	Dress = 2,
	Yoga = 3,
	Ballet = 4,
	Exercise = 5,
	Princess = 6,
	Popular = 7,
	Exercise02 = 8,
	Popular02 = 9,
	Bathed = 10,
	Bathrobe = 11,
	Hula = 12,
	Princess02 = 13,
	Princess03 = 14,
	Ballet02 = 15,
	Yoga02 = 16,
	Enchanter = 17,
	Bavaria = 18,
	Spanish = 19,
	Fleece = 20,
	Gardener = 21,
	Bear = 22,
	Bear02 = 23,
	Bear03 = 24,
	Sailor = 25,
	Pupil = 26,
	Giraffe = 27,
	Cheongsam = 28,
	Minnie = 29,
	Princess04 = 30
}

public enum CharacterFaceState {
	Non = 0,
	Normal = 1,
	Red = 2
}

public enum CharacterIdleState {
	None = 0,
	IdleNormal = 1,
	IdleNormal1 = 2,
	IdleSleepy = 3,
	IdleHungry = 4,
	IdleBathing = 5,
	IdleWashing = 6,
	IdleGuessing = 7,
	IdleRPSing = 8,
	IdleSleeping = 9,
	idleSwing = 10
}

public enum CharacterLimbType {
	Unknown = 0,
	Head = 1,
	Body = 2,
	HandLeft = 3,
	HandRight = 4,
	FootLeft = 5,
	FootRight = 6
}

public enum CharacterState {
	Normal = 0,
	Sleeping = 1,
	Dancing = 2,
	Eating = 3,
	Walking = 4,
	SleepingSmoothly = 5,
	GoToBed = 6,
	WakeUp = 7,
	ChangeCategory = 8,
	SwitchScene = 9,
	Bathing = 10,
	EnterBathTub = 11,
	LeaveBathTub = 12,
	Washing = 13,
	GuessCatchItem = 14,
	Guessing = 15,
	GuessShowResult = 16,
	Kissing = 17,
	Touching = 18,
	RPSPrepare = 19,
	RPSing = 20,
	RPSShowResult = 21,
	WashAction = 22,
	LookPromptBubble = 23,
	ShowPose = 24,
	FarmWork = 25,
	FarmNormal = 26,
	FarmWalking = 27,
	SwingNormal = 28
}

public enum CharacterWashType {
	Non = 0,
	WashFace = 1,
	WashHand = 2,
	BrushTeeth = 3
}

/// <summary>
/// The matching members of SceneItemId sit 26 higher and those of SceneRoadPointId sit 6 higher.
/// For example, Farmland_05 (5) pairs with scene item Farmland_05 (31) and road point Farmland05
/// (11).
/// </summary>
public enum FarmlandId {
	Unknown = 0,
	Farmland_01 = 1,
	Farmland_02 = 2,
	Farmland_03 = 3,
	Farmland_04 = 4,
	Farmland_05 = 5,
	Farmland_06 = 6,
	Farmland_07 = 7,
	Farmland_08 = 8,
	Farmland_09 = 9,
	Farmland_10 = 10,
	Farmland_11 = 11,
	Farmland_12 = 12
}

public enum FarmlandState {
	/// <summary>
	/// The numeric order is Free, Seeded, Seeding, Bud, Mature. A test such as state &gt;= Bud
	/// therefore matches only Bud and Mature.
	/// </summary>
	Unknown = 0,
	Free = 1,
	Seeded = 2,
	Seeding = 3,
	Bud = 4,
	Mature = 5
}

public enum FoodId {
	/// <summary>
	/// ProductId lists these thirteen foods in the same order at 14 to 26, so each product value is
	/// the FoodId plus 13. For example, Chocolate is 8 and Food_Chocolate is 21.
	/// </summary>
	Unknown = 0,
	FoodPlatter = 1,
	Oatmeal = 2,
	Water = 3,
	ChocolateMilk = 4,
	OrangeJuice = 5,
	Lollipop = 6,
	IceCream = 7,
	Chocolate = 8,
	Strawberry = 9,
	Chili = 10,
	Lemon = 11,
	BlueFruit = 12,
	BlackFruit = 13
}

public enum FoodType {
	/// <summary>
	/// SceneViewId's Popup_Food through Popup_Fruit (8 to 11) list these four types in the same
	/// order, each 7 above the value here.
	/// </summary>
	Unknown = 0,
	Food = 1,
	Drink = 2,
	Dessert = 3,
	Fruit = 4
}

public enum GameHudBarDirection {
	Left = 0,
	Right = 1
}

public enum GameObjectLayerId {
	/// <summary>
	/// Values are Unity layer indices in the 0 to 31 range, not bit masks. A mask for one layer is
	/// 1 &lt;&lt; value; for example, Character (9) gives 512. Indices 3, 5 to 7 and 11 to 15 have
	/// no member.
	/// </summary>
	Default = 0,
	TransparentFX = 1,
	IgnoreRaycast = 2,
	Water = 4,
	ScriptOnly = 8,
	Character = 9,
	SceneItem = 10,
	UI = 16,
	UI_MessageBox = 17,
	UI_SubCameraView = 18
}

public enum GamePhotoStickerId {
	Unknown = 0,
	Common = 1,
	Popular = 2,
	Princess_SnowWhite = 3,
	Princess_SleepingBeauty = 4,
	Princess_Cinderella = 5,
	National_Hawaii = 6,
	Enchanter = 7
}

public enum GameScreenSizeLevel {
	Low = 0,
	Medium = 1,
	High = 2,
	ExtraHigh = 3
}

public enum GameToothToolType {
	ToothBrush = 0,
	ToothPaste = 1
}

public enum HarvestId {
	Unknow = 0,
	Flower = 1,
	Chili = 2,
	Strawberry = 3
}

public interface IGameActionReceiver {
	/// <summary>
	/// Because C# binds optional-parameter defaults at the call site, a caller going through this
	/// interface passes -1 even if an implementing class declares a different default.
	/// </summary>
	void ActionFinished(GameAction pAction, bool pInterrupted, int paramName = -1);
}

public enum Language {
	/// <summary>
	/// The numbering differs from TallenorLanguage: Japanese and Korean are 6 and 7 here but 2 and
	/// 3 there, so values can't be cast between the two enums.
	/// </summary>
	English = 0,
	Chinese = 1,
	French = 2,
	Italian = 3,
	Russian = 4,
	Spanish = 5,
	Japanese = 6,
	Korean = 7
}

public enum PlantHintType {
	Unknown = 0,
	Water = 1,
	Gain = 2,
	Progress = 3
}

public enum PlantId {
	/// <summary>
	/// SupplyId gives each plant's seed the same number, from TulipRedSeed 1 to StrawberrySeed 12.
	/// ProductId's Supply_TulipRed through Supply_Strawberry run 46 to 57, which is 45 above.
	/// </summary>
	Unknown = 0,
	TulipRed = 1,
	TulipYellow = 2,
	TulipPink = 3,
	TulipColor = 4,
	RoseRed = 5,
	RoseYellow = 6,
	RosePink = 7,
	RoseColor = 8,
	Daisy = 9,
	Sunflower = 10,
	Chili = 11,
	Strawberry = 12
}

public enum PlantOptionId {
	Unknown = 0,
	Water = 1,
	Weed = 2,
	Fertilize = 3,
	Gain = 4
}

public enum PlantType {
	Unknown = 0,
	Tulip = 1
}

public enum MiniGameActionType {
	/// <summary>
	/// RPS_ShowRock to RPS_ShowScissors (13 to 15) follow the same order as MiniGameItemType's
	/// HandRock to HandScissors (3 to 5), ten apart.
	/// </summary>
	Unknown = 0,
	Guess_CatchFlower = 1,
	Guess_CatchChocolate = 2,
	Guess_WinFlower_Left = 3,
	Guess_WinFlower_Right = 4,
	Guess_WinChocolate_Left = 5,
	Guess_WinChocolate_Right = 6,
	Guess_Lose_Left = 7,
	Guess_Lose_Right = 8,
	Kiss = 9,
	Touch_Head = 10,
	Touch_Body = 11,
	Touch_Foot = 12,
	RPS_ShowRock = 13,
	RPS_ShowPaper = 14,
	RPS_ShowScissors = 15,
	RPS_Win = 16,
	RPS_Draw = 17,
	RPS_Lose = 18,
	Farmland_Seed = 19
}

public enum MiniGameItemType {
	Unknown = 0,
	Chocolate = 1,
	Flower = 2,
	HandRock = 3,
	HandPaper = 4,
	HandScissors = 5
}

public enum ObjectType {
	None = 0,
	UiView = 1,
	Character = 2,
	SceneItem = 3
}

public enum OperationSign {
	Equal = 0,
	NotEqual = 1,
	Greater = 2,
	GreaterEqual = 3,
	Less = 4,
	LessEqual = 5
}

public enum IMGFormat {
	Tga = 0,
	Jpg = 1
}

public enum ProductId {
	/// <summary>
	/// Product types are interleaved by number rather than grouped. Flower packs are 1 to 4, 45 and
	/// 68 to 75; clothes are 27 to 44, 59 to 65 and 76 to 79; seed supplies are 46 to 57;
	/// fertilizers are 58, 66 and 67. No single numeric range identifies one ProductType.
	/// </summary>
	Unknown = 0,
	Flower_SmallPack = 1,
	Flower_BigPack = 2,
	Flower_SmallBox = 3,
	Flower_BigBox = 4,
	Item_Clock = 5,
	Item_CD = 6,
	Item_RubberDuck = 7,
	Item_Toothbrush_Green = 8,
	Item_Toothbrush_Pink = 9,
	Item_Toothbrush_Blue = 10,
	Item_ToothPaste_Orange = 11,
	Item_ToothPaste_Mint = 12,
	Item_ToothPaste_Strawberry = 13,
	Food_FoodPlatter = 14,
	Food_Oatmeal = 15,
	Food_Water = 16,
	Food_ChocolateMilk = 17,
	Food_OrangeJuice = 18,
	Food_Lollipop = 19,
	Food_IceCream = 20,
	Food_Chocolate = 21,
	Food_Strawberry = 22,
	Food_Chili = 23,
	Food_Lemon = 24,
	Food_BlueFruit = 25,
	Food_BlackFruit = 26,
	Clothes_Pajamas = 27,
	Clothes_Dress = 28,
	Clothes_Yoga = 29,
	Clothes_Ballet = 30,
	Clothes_Exercise = 31,
	Clothes_Princess = 32,
	Clothes_Popular = 33,
	Clothes_Exercise02 = 34,
	Clothes_Popular02 = 35,
	Clothes_Bathrobe = 36,
	Clothes_Hula = 37,
	Clothes_Princess02 = 38,
	Clothes_Princess03 = 39,
	Clothes_Ballet02 = 40,
	Clothes_Yoga02 = 41,
	Clothes_Enchanter = 42,
	Clothes_Bavaria = 43,
	Clothes_Spanish = 44,
	Flower_Infinite = 45,
	Supply_TulipRed = 46,
	Supply_TulipYellow = 47,
	Supply_TulipPink = 48,
	Supply_TulipColor = 49,
	Supply_RoseRed = 50,
	Supply_RoseYellow = 51,
	Supply_RosePink = 52,
	Supply_RoseColor = 53,
	Supply_Daisy = 54,
	Supply_Sunflower = 55,
	Supply_Chili = 56,
	Supply_Strawberry = 57,
	Supply_Fertilize = 58,
	Clothes_Fleece = 59,
	Clothes_Bear = 60,
	Clothes_Bear02 = 61,
	Clothes_Bear03 = 62,
	Clothes_Sailor = 63,
	Clothes_Pupil = 64,
	Clothes_Gardener = 65,
	Supply_FertilizeFast = 66,
	Supply_FertilizeFlash = 67,
	Flower_2000 = 68,
	Flower_4500 = 69,
	Flower_7500 = 70,
	Flower_12000 = 71,
	Flower_17000 = 72,
	Flower_24000 = 73,
	Flower_35000 = 74,
	Flower_54000 = 75,
	Clothes_Giraffe = 76,
	Clothes_Cheongsam = 77,
	Clothes_Minnie = 78,
	Clothes_Princess04 = 79,
	RemoveAds = 80
}

public enum ProductType {
	Unknown = 0,
	Flower = 1,
	Item = 2,
	Food = 3,
	Clothes = 4,
	Supply = 5
}

public enum PromotionAppId {
	Non = 0,
	PaintMyDress = 1,
	TallenorPrincess = 2
}

public enum SceneAdditiveObjectId {
	Unknown = 0,
	Bed_Quilt = 1,
	CD_Note = 2,
	Bubble = 3,
	Bubble_Particle = 4,
	Sponge = 5,
	BathTub_Water = 6,
	BathTub_SoapWater = 7,
	WashTable_Camera = 8,
	MainLight_Night = 9
}

public enum SceneCameraType {
	Unknown = 0,
	Main = 1,
	Wash = 2,
	Bathe = 3,
	Farmland = 4,
	Swing = 5
}

public enum SceneId {
	/// <summary>
	/// Unknown is -1, so the zero default is Initialization. No member has the value 8, so casting
	/// 8 gives an unnamed SceneId.
	/// </summary>
	Unknown = -1,
	Initialization = 0,
	Bedroom = 1,
	Bathroom = 2,
	Dressingroom = 3,
	Storeroom = 4,
	PhotoStudio = 5,
	PhotoStickerBooth = 6,
	Outdoor = 7,
	Main = 9
}

public enum SceneItemId {
	Unknown = 0,
	Floor = 1,
	MainLight = 2,
	TableLamp = 3,
	Wardrobe = 4,
	Bed = 5,
	Clock = 6,
	CD = 7,
	BathTub = 8,
	BathCurtain = 9,
	BathTowel = 10,
	WashSoap = 11,
	Facecloth = 12,
	ToothGlass = 13,
	RubberDuck = 14,
	Toothbrush_Green = 15,
	Toothbrush_Pink = 16,
	Toothbrush_Blue = 17,
	ToothPaste_Mint = 18,
	ToothPaste_Orange = 19,
	ToothPaste_Strawberry = 20,
	WashTable = 21,
	WashTable_OutSide = 22,
	Bathrobe = 23,
	BathTubSponge = 24,
	BathTubWater = 25,
	WashTable_WaterTap = 26,
	Farmland_01 = 27,
	Farmland_02 = 28,
	Farmland_03 = 29,
	Farmland_04 = 30,
	Farmland_05 = 31,
	Farmland_06 = 32,
	Farmland_07 = 33,
	Farmland_08 = 34,
	Farmland_09 = 35,
	Farmland_10 = 36,
	Farmland_11 = 37,
	Farmland_12 = 38,
	Farmland_Area = 39,
	Door = 40,
	BedPhoto = 41,
	BookPhoto = 42,
	FarmPhoto = 43,
	FarmScreen = 44,
	Swing = 45,
	RemoveAds = 46
}

public enum SceneRoadPointId {
	Unknown = 0,
	OriginPoint = 1,
	Wardrobe = 2,
	Bed = 3,
	BathTub = 4,
	BathCurtain = 5,
	WashTable = 6,
	Farmland01 = 7,
	Farmland02 = 8,
	Farmland03 = 9,
	Farmland04 = 10,
	Farmland05 = 11,
	Farmland06 = 12,
	Farmland07 = 13,
	Farmland08 = 14,
	Farmland09 = 15,
	Farmland10 = 16,
	Farmland11 = 17,
	Farmland12 = 18,
	FarmlandOrigin = 19,
	SwingOrigin = 20
}

public enum SceneViewId {
	Unknown = 0,
	HudLeft = 1,
	HudRight = 2,
	HudFlower = 3,
	Bubble = 4,
	MessageBox = 5,
	Wardrobe = 6,
	Store = 7,
	Popup_Food = 8,
	Popup_Drink = 9,
	Popup_Dessert = 10,
	Popup_Fruit = 11,
	Popup_ToothTool = 12,
	Popup_PresentChocolate = 13,
	Popup_ScreenshotPublish = 14,
	HudSubView_Eat = 15,
	HudSubView_Game = 16,
	HudSubView_Wash = 17,
	HudSubView_Bathe = 18,
	Popup_Help = 19,
	Popup_RPS = 20,
	View_PhotoStudio = 21,
	HudSubView_Scene = 22,
	HudSubView_Help = 23,
	SeedBag = 24,
	PlantOption = 25,
	HudSubView_Room = 26,
	FarmlandStatus = 27,
	Main = 28
}

public enum StateValueLevel {
	/// <summary>
	/// Levels run in order from Empty 0 to Full 4, so they compare numerically. Adding or
	/// subtracting past either end leaves the named range.
	/// </summary>
	Empty = 0,
	Low = 1,
	Middle = 2,
	High = 3,
	Full = 4
}

public enum StateValueType {
	Energy = 0,
	Vigor = 1,
	Flower = 2
}

public enum StoreKitProductRequestResult {
	/// <summary>
	/// Success is 1, not 0, so an unset result reads as NonConnection rather than as success.
	/// </summary>
	NonConnection = 0,
	Success = 1,
	Failed = 2,
	Cancelled = 3,
	NonContent = 4
}

public enum SupplyId {
	/// <summary>
	/// The three fertilizers follow the twelve seeds. Their ProductId counterparts are not
	/// contiguous: Supply_Fertilize is 58, Supply_FertilizeFast 66 and Supply_FertilizeFlash 67.
	/// </summary>
	Unknown = 0,
	TulipRedSeed = 1,
	TulipYellowSeed = 2,
	TulipPinkSeed = 3,
	TulipColorSeed = 4,
	RoseRedSeed = 5,
	RoseYellowSeed = 6,
	RosePinkSeed = 7,
	RoseColorSeed = 8,
	DaisySeed = 9,
	SunflowerSeed = 10,
	ChiliSeed = 11,
	StrawberrySeed = 12,
	FertilizeNormal = 13,
	FertilizeFast = 14,
	FertilizeFlash = 15
}

public enum UIBubbleContentType {
	Non = 0,
	WantChangeCategory = 1,
	WantEat = 2,
	WantSleep = 3,
	WantDrink = 4,
	WantPlay = 5,
	WantEndBathing = 6,
	Sleeping = 7,
	WantWash = 8,
	WantReturnBedroom = 9,
	WantPlayGame = 10,
	WantEatPayment = 11,
	WantPlant = 12
}

public enum UITouchType {
	None = 0,
	CanTouch = 1,
	CanDragHorizontally = 2,
	CanDragVertically = 3,
	CanDragFreely = 4
}

public enum UIViewState {
	/// <summary>
	/// Hide is 0, so a field of this type that was never set reads as Hide.
	/// </summary>
	Hide = 0,
	Appear = 1,
	Show = 2,
	Disappear = 3
}
