/*
 * Builds every lookup table of the game from enum names and small arrays, keeps the player's
 * progress in PlayerPrefs, and hands both out through one shared instance. SharedData only creates
 * the object, and InitData must run next to fill the tables. The store is built before scene
 * items, because items read product entries to decide whether they start locked. Foods are built
 * before outfits, because each outfit gets one eating clip per food. LoadData needs all of these
 * tables, since it writes the first-start stock per food, supply and state value and then reads
 * every saved value back into them. Most names are derived from enum member names, often through
 * ToResName, so renaming a member also renames the asset, tag, store identifier or saved key that
 * comes from it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// All game tables and the saved progress. The tables are built in InitData from the enums, one
/// rule per table; LoadData reads the progress back from PlayerPrefs.
/// </summary>
public class GameData
{
	/// <summary>
	/// LoadData compares the stored "data_version" with this value, and a missing key reads as 0,
	/// so a first start writes the starting stock. Raising this value rewrites flowers, foods,
	/// supplies and state values on the next load, but leaves unlocks, item data and plots as they
	/// are.
	/// </summary>
	private const int DATA_VERSION = 1;
	/// <summary>
	/// Starting stock written by LoadData on a first start: 100 flowers, 3 of every food, and 2 of
	/// each supply whose name ends in "Seed"; every other supply starts at 0.
	/// </summary>
	private const int INITIAL_FLOWER_COUNT = 100;
	private const int INITIAL_FOOD_QUANTITY = 3;
	private const int INITIAL_SEED_QUANTITY = 2;
	/// <summary>
	/// Day d of a streak gives 10 × d flowers, so days 1 to 5 give 10, 20, 30, 40 and 50, and
	/// GetDailyPresentQuantity holds longer streaks at the fifth slot.
	/// </summary>
	private const int DAILY_PRESENT_DAYS = 5;
	private const int DAILY_PRESENT_FLOWERS_PER_DAY = 10;
	/// <summary>
	/// The store identifier of a flower product is this prefix plus the resource-style product
	/// name. For example, ProductId.RemoveAds gives "doll.remove_ads" and Flower_Infinite gives
	/// "doll.flower_infinite". UpdateFlowerProductInfos and PurchaseFlowerProduct look products up
	/// by these strings.
	/// </summary>
	private const string PRODUCT_IDENTIFIER_PREFIX = "doll.";
	/// <summary>
	/// Saved unlock keys are this prefix, then "item_" or "clothes_", then the enum name, set to 1
	/// once unlocked; LoadData treats any other value as locked.
	/// </summary>
	private const string UNLOCKED_PREFIX = "unlocked_";
	
	// state value change per second in normal play: energy is gone in 30 minutes, vigor in 45
	private static readonly float[] STATE_VALUE_RATES = { -GameDirector.STATE_VALUE_MAX / 1800f, -GameDirector.STATE_VALUE_MAX / 2700f, 0f };
	/// <summary>
	/// Vigor gained per second while sleeping, which replaces the normal vigor drain;
	/// UpdateCharacterStateEffects multiplies it by 1.5 in pajamas.
	/// </summary>
	private const float SLEEP_VIGOR_RATE = 1f;
	// flower price of a product by its ProductType (Unknown, Flower, Item, Food, Clothes, Supply)
	private static readonly int[] PRODUCT_PRICES = { 0, 0, 200, 20, 300, 30 };
	// FoodType of each FoodId, in FoodId order
	private static readonly FoodType[] FOOD_TYPES = {
		FoodType.Unknown, FoodType.Food, FoodType.Food, FoodType.Drink, FoodType.Drink, FoodType.Drink,
		FoodType.Dessert, FoodType.Dessert, FoodType.Dessert,
		FoodType.Fruit, FoodType.Fruit, FoodType.Fruit, FoodType.Fruit, FoodType.Fruit };
	// energy and vigor a food gives by its FoodType; Food is digested over time, the rest at once
	private static readonly float[,] FOOD_EFFECTS = { { 0f, 0f }, { 150f, 30f }, { 40f, 30f }, { 60f, 60f }, { 50f, 20f } };
	// items touchable only while that camera is on (in SceneCameraType order; "!" = only while off)
	private static readonly string[] CAMERA_ITEM_PREFIXES = {
		"", "", "Tooth WashSoap Facecloth WashTable_WaterTap !WashTable_OutSide",
		"BathTubSponge BathTubWater RubberDuck", "Farmland_0 Farmland_1 !Farmland_Area", "" };
	// outfits owned from the start
	private static readonly CharacterCategory[] STARTER_CATEGORIES = { CharacterCategory.Pajamas, CharacterCategory.Dress };
	// animations played only by the food and guess games, which load them themselves
	private static readonly CharacterAnimation[] GAME_ANIMATIONS = {
		CharacterAnimation.None, CharacterAnimation.EatFood, CharacterAnimation.RPS_Play,
		CharacterAnimation.RPS_ShowResult, CharacterAnimation.GuessCatchItem, CharacterAnimation.GuessShowResult };
	
	/// <summary>
	/// Created on first access to SharedData with every table null; getters are usable only after
	/// InitData has run on it.
	/// </summary>
	private static GameData sharedData = null;
	
	public float mInterstitialsFinishedTime = 0f;
	
	/// <summary>
	/// Holds every SceneId except Unknown, so GetCurrSceneInfo also works for the Initialization
	/// scene that InitData sets.
	/// </summary>
	private Dictionary<SceneId, SceneProfile> sceneInfos;
	private Dictionary<SceneId, Dictionary<SceneCameraType, SceneCameraProfile>> sceneCameraInfos;
	/// <summary>
	/// Last camera used in each scene, Main at first; kept per scene so it survives scene changes.
	/// </summary>
	private Dictionary<SceneId, SceneCameraType> sceneLastCameraTypes;
	/// <summary>
	/// Key SceneId.Unknown holds the clips every scene uses, and GetSceneAnimations reads that key
	/// by indexer.
	/// </summary>
	private Dictionary<SceneId, List<CharacterAnimation>> sceneAnimations;
	private Dictionary<SceneItemId, SceneItemProfile> sceneItemInfos;
	private Dictionary<SceneViewId, SceneViewProfile> sceneViewInfos;
	private Dictionary<SceneRoadPointId, string> roadPointTags;
	private Dictionary<SceneAdditiveObjectId, string> additiveObjectTags;
	private Dictionary<FoodId, FoodProfile> foodInfos;
	private Dictionary<SupplyId, SupplyProfile> supplyInfos;
	private Dictionary<FarmlandId, FarmlandProfile> farmlandInfos;
	private Dictionary<PlantId, PlantProfile> plantInfos;
	private Dictionary<ProductId, StoreProduct> productInfos;
	/// <summary>
	/// Lets a food find its store product without a search; when two products sell one food, the
	/// later one wins.
	/// </summary>
	private Dictionary<FoodId, StoreProductFood> foodProductInfos;
	/// <summary>
	/// Keyed by store identifier ("doll." plus resource name), not by ProductId.
	/// </summary>
	private Dictionary<string, StoreProductFlower> flowerProductInfos;
	/// <summary>
	/// Also serves as the list of known outfits: a category absent here counts as locked, can't be
	/// unlocked and gets no model.
	/// </summary>
	private Dictionary<CharacterCategory, bool> categoryLockFlags;
	private Dictionary<CharacterCategory, bool> categoryCanDanceFlags;
	private Dictionary<CharacterCategory, GamePhotoStickerId> categoryPhotoStickerIds;
	private Dictionary<CharacterCategory, List<CharacterAnimation>> categoryPhotoPoses;
	private Dictionary<CharacterCategory, Dictionary<CharacterAnimation, CharacterAnimationModelProfile>> categoryAnimations;
	private Dictionary<CharacterCategory, Dictionary<FoodId, CharacterAnimationModelProfile>> categoryFoodAnimations;
	private Dictionary<CharacterCategory, Dictionary<MiniGameActionType, CharacterAnimationModelProfile>> categoryGuessAnimations;
	private Dictionary<GamePhotoStickerId, PhotoStickerProfile> photoStickerInfos;
	private Dictionary<StateValueType, StateValue> stateValues;
	/// <summary>
	/// Indexed as [(int)source, (int)target] and sized from the number of ActionType values, so
	/// those values must run from 0 upward without gaps.
	/// </summary>
	private ActionInteraction[,] actionInteractions;
	private int[] dailyPresentQuantities;
	
	/// <summary>
	/// Key of the per-scene lookups: GetCurrSceneInfo, the camera getters and the scene clip swap
	/// in UpdateCharacterCategory all read it.
	/// </summary>
	private SceneId currSceneId;
	private int flowerCount;
	/// <summary>
	/// Becomes true once at least one store price has been matched, or the editor prices have been
	/// set.
	/// </summary>
	private bool flowerProductInfoUpdated;
	/// <summary>
	/// The outfit model under the main character; this class owns it and destroys it on the next
	/// UpdateCharacterCategory.
	/// </summary>
	private GameObject currModelObj;
	
	/// <summary>
	/// Pending choices that one caller sets and another reads later, often across a scene change.
	/// Only InitData resets them, and LoadData may restore expectedCategory.
	/// </summary>
	private SceneId expectedSceneId;
	private CharacterCategory expectedCategory;
	private FoodId expectedFoodId;
	private FarmlandId expectedFarmlandId;
	private PlantId expectedPlantId;
	private ProductType expectedProductType;
	private ProductId expectedProductId;
	private Vector3 expectedRoadPoint;
	private SceneItemId expectedSceneItemId;
	private MiniGameItemType expectedGuessItemType;
	private CharacterLimbType expectedLimbType;
	private SceneItemId expectedToothBrushId;
	private SceneItemId expectedToothPasteId;
	
	public static GameData SharedData
	{
		get
		{
			// Creates an instance with no tables; InitData fills them.
			if (sharedData == null)
			{
				sharedData = new GameData();
			}
			return sharedData;
		}
	}
	
	public bool AdsIsRemoved
	{
		// The RemoveAds item starts locked because a RemoveAds product exists. RemoveAds unlocks
		// it through UnlockSceneItem, which saves the unlock, so after LoadData this stays true
		// across restarts.
		get { return !IsSceneItemLocked(SceneItemId.RemoveAds); }
	}
	
	public void RemoveAds()
	{
		UnlockSceneItem(SceneItemId.RemoveAds);
	}
	
	#region Tables
	
	public void InitData()
	{
		currSceneId = SceneId.Initialization;
		currModelObj = null;
		flowerProductInfoUpdated = false;
		
		expectedSceneId = SceneId.Unknown;
		expectedCategory = CharacterCategory.Pajamas;
		expectedFoodId = FoodId.FoodPlatter;
		expectedFarmlandId = FarmlandId.Farmland_01;
		expectedPlantId = PlantId.TulipRed;
		expectedProductType = ProductType.Unknown;
		expectedProductId = ProductId.Unknown;
		expectedRoadPoint = Vector3.zero;
		expectedSceneItemId = SceneItemId.Unknown;
		expectedGuessItemType = MiniGameItemType.Unknown;
		expectedLimbType = CharacterLimbType.Unknown;
		expectedToothBrushId = SceneItemId.Toothbrush_Green;
		expectedToothPasteId = SceneItemId.ToothPaste_Mint;
		
		// Order matters: InitSceneData reads productInfos to lock store items,
		// InitCameraItemColliders inside it reads the scene items, and InitCharacterData builds
		// one eating clip per entry of foodInfos.
		InitStoreData();
		InitSceneData();
		InitFoodAndFarmData();
		InitCharacterData();
		
		// state values, each with its normal rate of change
		stateValues = new Dictionary<StateValueType, StateValue>();
		foreach (StateValueType currType in GetValues<StateValueType>())
		{
			// Each value starts at STATE_VALUE_MAX and its normal rate; LoadData then overwrites
			// the value with the saved one.
			stateValues.Add(currType, new StateValue(GameDirector.STATE_VALUE_MAX, STATE_VALUE_RATES[(int)currType]));
		}
		
		// daily present: the longer the streak, the more flowers, up to the last day slot
		dailyPresentQuantities = new int[DAILY_PRESENT_DAYS];
		for (int i = 0; i < dailyPresentQuantities.Length; i++)
		{
			// i = 0 gives 10 flowers and i = 4 gives 50.
			dailyPresentQuantities[i] = DAILY_PRESENT_FLOWERS_PER_DAY * (i + 1);
		}
		
		// Action interaction table, read from the running action's side (source) against a new one
		// (target): untyped (Non) actions never interact; InterruptSelfIfSameRunning restarts when
		// the same type comes again; a running SwitchScene refuses every new action and a new
		// SwitchScene interrupts whatever runs; a running SwitchCamera holds new actions back until
		// it ends; of two character actions, walking and idle switching give way to the new one and
		// any other refuses it (one body, one action); a prompt bubble is suspended while the
		// character acts, and a new bubble waits for the running character action; any other
		// running action refuses a second one of its own type and ignores the rest.
		ActionType[] tmpTypes = GetValues<ActionType>();
		actionInteractions = new ActionInteraction[tmpTypes.Length, tmpTypes.Length];
		foreach (ActionType currSource in tmpTypes)
		{
			foreach (ActionType currTarget in tmpTypes)
			{
				// Every pair is worked out once here, so GetActionInteraction is a plain array
				// lookup during play.
				actionInteractions[(int)currSource, (int)currTarget] = GetActionInteractionRule(currSource, currTarget);
			}
		}
	}
	
	private void InitStoreData()
	{
		// a product's type, price and goods follow its name: "<ProductType>_<goods>"
		productInfos = new Dictionary<ProductId, StoreProduct>();
		foodProductInfos = new Dictionary<FoodId, StoreProductFood>();
		flowerProductInfos = new Dictionary<string, StoreProductFlower>();
		foreach (ProductId currId in GetValues<ProductId>())
		{
			string currName = currId.ToString();
			// A name without '_' makes IndexOf return -1, so both the goods and the type part are
			// the whole name. "RemoveAds" matches no ProductType and reaches the default case that
			// way.
			string tmpGoods = currName.Substring(currName.IndexOf('_') + 1);
			ProductType tmpType = ProductType.Unknown;
			// TryParse ignores case and gives the enum's zero value when nothing matches, so a
			// product whose prefix names no type is handled by the default case.
			TryParse(currName.Split('_')[0], out tmpType);
			StoreProduct tmpProduct = null;
			switch (tmpType)
			{
			case ProductType.Flower:
				// only packs whose name carries their amount are sold, and the infinite flowers
				int tmpQuantity = 0;
				// Flower_Infinite gets the infinite quantity. Any other pack needs a number after
				// '_', or it goes into neither productInfos nor flowerProductInfos.
				if (currId == ProductId.Flower_Infinite)
				{
					tmpQuantity = GameDirector.STATE_VALUE_FLOWER_INFINITE;
				}
				else if (!int.TryParse(tmpGoods, out tmpQuantity))
				{
					continue;
				}
				// The same object goes into flowerProductInfos (inside AddFlowerProduct) and into
				// productInfos below.
				tmpProduct = AddFlowerProduct(currId, tmpQuantity);
				break;
			case ProductType.Item:
				SceneItemId tmpItemId;
				// Goods that name no SceneItemId leave the zero value of SceneItemId.
				TryParse(tmpGoods, out tmpItemId);
				tmpProduct = new StoreProductItem { itemId = tmpItemId };
				break;
			case ProductType.Food:
				StoreProductFood tmpFoodProduct = new StoreProductFood();
				TryParse(tmpGoods, out tmpFoodProduct.foodId);
				// The indexer lets a later product for the same food replace an earlier one
				// instead of throwing.
				foodProductInfos[tmpFoodProduct.foodId] = tmpFoodProduct;
				tmpProduct = tmpFoodProduct;
				break;
			case ProductType.Clothes:
				CharacterCategory tmpCategory;
				TryParse(tmpGoods, out tmpCategory);
				tmpProduct = new StoreProductClothes { clothesCategory = tmpCategory };
				break;
			case ProductType.Supply:
				// "Supply_TulipRed" sells TulipRedSeed, "Supply_Fertilize" FertilizeNormal
				SupplyId tmpSupplyId;
				// Each attempt runs only if the one before it failed, so an exact SupplyId name
				// wins over the "Seed" and "Normal" forms. If all three fail, the zero value is
				// left.
				if (!TryParse(tmpGoods, out tmpSupplyId) && !TryParse(tmpGoods + "Seed", out tmpSupplyId))
				{
					TryParse(tmpGoods + "Normal", out tmpSupplyId);
				}
				tmpProduct = new StoreProductSupply { supplyId = tmpSupplyId };
				break;
			default:
				// Every ProductId that is neither a typed product nor RemoveAds is dropped here,
				// ProductId.Unknown included, and scene items whose product lookup lands there
				// start unlocked.
				if (currId != ProductId.RemoveAds)
				{
					continue;
				}
				// ads are removed with flowers here, or with money through the in-app product
				tmpType = ProductType.Item;
				tmpProduct = new StoreProductRemoveAds { itemId = SceneItemId.RemoveAds };
				AddFlowerProduct(currId, 0);
				break;
			}
			// Flower products keep what AddFlowerProduct set. Every other product takes its id and
			// a price from PRODUCT_PRICES by (int)ProductType, for example Clothes 300 and Food
			// 20. Only Food and Supply products are marked consumable.
			if (!(tmpProduct is StoreProductFlower))
			{
				tmpProduct.productId = currId;
				tmpProduct.costFlowerNum = PRODUCT_PRICES[(int)tmpType];
				tmpProduct.isConsumable = (tmpType == ProductType.Food || tmpType == ProductType.Supply);
			}
			productInfos[currId] = tmpProduct;
		}
	}
	
	/// <summary>
	/// Registers a flower product under "doll." plus its resource name. It is consumable only for a
	/// quantity from 1 up to one below the infinite count, so the infinite pack and the
	/// zero-quantity RemoveAds entry are bought once. Dictionary.Add throws on a repeated
	/// identifier, so no two ProductIds may give the same resource name.
	/// </summary>
	private StoreProductFlower AddFlowerProduct(ProductId pProductId, int pQuantity)
	{
		StoreProductFlower tmpProduct = new StoreProductFlower();
		tmpProduct.productId = pProductId;
		tmpProduct.flowerQuantity = pQuantity;
		tmpProduct.isConsumable = (pQuantity > 0 && pQuantity < GameDirector.STATE_VALUE_FLOWER_INFINITE);
		flowerProductInfos.Add(PRODUCT_IDENTIFIER_PREFIX + ToResName(pProductId.ToString()), tmpProduct);
		return tmpProduct;
	}
	
	private void InitSceneData()
	{
		// scenes: the level is named after the SceneId; main scenes are those the HUD scene button
		// shows, where the day goes on
		sceneInfos = new Dictionary<SceneId, SceneProfile>();
		sceneCameraInfos = new Dictionary<SceneId, Dictionary<SceneCameraType, SceneCameraProfile>>();
		sceneLastCameraTypes = new Dictionary<SceneId, SceneCameraType>();
		CameraHudSceneButtonTextureId tmpSceneButton;
		foreach (SceneId currId in GetValues<SceneId>())
		{
			if (currId == SceneId.Unknown)
			{
				continue;
			}
			SceneProfile tmpScene = new SceneProfile();
			tmpScene.sceneName = currId.ToString();
			// A scene is a main scene exactly when its name, in any case, is also a
			// CameraHudSceneButtonTextureId member.
			tmpScene.isMainScene = TryParse(tmpScene.sceneName, out tmpSceneButton);
			sceneInfos.Add(currId, tmpScene);
			sceneLastCameraTypes.Add(currId, SceneCameraType.Main);
		}
		
		// scene items: the tag follows the name; an item sold in the store is locked until bought;
		// an item named after an outfit hides while she wears it
		sceneItemInfos = new Dictionary<SceneItemId, SceneItemProfile>();
		foreach (SceneItemId currId in GetValues<SceneItemId>())
		{
			if (currId == SceneItemId.Unknown)
			{
				continue;
			}
			SceneItemProfile tmpItem = new SceneItemProfile();
			tmpItem.itemTag = "Item_" + currId;
			StoreProduct tmpProduct;
			// RemoveAds is looked up directly. Any other item is looked up as the ProductId
			// "Item_<id>", and an item with no such product maps to ProductId.Unknown, which
			// InitStoreData never stores, so that item starts unlocked.
			tmpItem.itemLocked = productInfos.TryGetValue(currId == SceneItemId.RemoveAds ? ProductId.RemoveAds : ParseOrDefault("Item_" + currId, ProductId.Unknown), out tmpProduct);
			// An item whose name is also an outfit name links to that outfit; every other item
			// gets CharacterCategory.Unknown.
			tmpItem.linkedCharacterCategoryType = ParseOrDefault(currId.ToString(), CharacterCategory.Unknown);
			sceneItemInfos.Add(currId, tmpItem);
		}
		
		// cameras: every scene has each camera type; the HUD buttons and sub view follow the
		// camera's (or for Main the scene's) name
		Dictionary<SceneCameraType, Dictionary<SceneItemId, bool>> tmpColliderInfos = InitCameraItemColliders();
		foreach (SceneId currSceneId in sceneInfos.Keys)
		{
			Dictionary<SceneCameraType, SceneCameraProfile> tmpCameras = new Dictionary<SceneCameraType, SceneCameraProfile>();
			foreach (SceneCameraType currType in GetValues<SceneCameraType>())
			{
				if (currType == SceneCameraType.Unknown)
				{
					continue;
				}
				string tmpName = (currType == SceneCameraType.Main) ? currSceneId.ToString() : currType.ToString();
				SceneCameraProfile tmpCamera = new SceneCameraProfile();
				// Fallback chain: the camera name, then the scene name, then Bedroom. The Main
				// camera's name is the scene name, so for Main the first two steps are the same.
				tmpCamera.sceneButtonTextureId = ParseOrDefault(tmpName, ParseOrDefault(currSceneId.ToString(), CameraHudSceneButtonTextureId.Bedroom));
				// Camera names become texture names through two substitutions, for example "Wash"
				// becomes "WashTable" and "Bathe" becomes "BathTube". A name that still matches
				// nothing gets BedRoom.
				tmpCamera.gameButtonTextureId = ParseOrDefault(tmpName.Replace("Wash", "WashTable").Replace("Bathe", "BathTube"), CameraHudGameButtonTextureId.BedRoom);
				tmpCamera.gameSubViewId = ParseOrDefault("HudSubView_" + currType, SceneViewId.HudSubView_Game);
				// TryGetValue leaves null for a camera type whose prefixes matched no item, so a
				// caller reading itemColliderInfos must expect null.
				tmpColliderInfos.TryGetValue(currType, out tmpCamera.itemColliderInfos);
				tmpCameras.Add(currType, tmpCamera);
			}
			sceneCameraInfos.Add(currSceneId, tmpCameras);
		}
		
		// views, road points and additive objects: the tag follows the name
		sceneViewInfos = new Dictionary<SceneViewId, SceneViewProfile>();
		foreach (SceneViewId currId in GetValues<SceneViewId>())
		{
			if (currId == SceneViewId.Unknown)
			{
				continue;
			}
			SceneViewProfile tmpView = new SceneViewProfile();
			tmpView.viewTag = "View_" + currId;
			sceneViewInfos.Add(currId, tmpView);
		}
		roadPointTags = new Dictionary<SceneRoadPointId, string>();
		foreach (SceneRoadPointId currId in GetValues<SceneRoadPointId>())
		{
			// Road point and additive tags are made for every enum value, Unknown included, so
			// their indexer getters find any declared value.
			roadPointTags.Add(currId, "RoadPoint_" + currId);
		}
		additiveObjectTags = new Dictionary<SceneAdditiveObjectId, string>();
		foreach (SceneAdditiveObjectId currId in GetValues<SceneAdditiveObjectId>())
		{
			additiveObjectTags.Add(currId, "Additive_" + currId);
		}
	}
	
	/// <summary>
	/// For each camera type, reads its space-separated prefixes from CAMERA_ITEM_PREFIXES, indexed
	/// by (int)SceneCameraType. For every scene item whose name starts with a prefix, it records
	/// true (touchable while that camera is on) or false (a "!" prefix, touchable only while it is
	/// off). An empty entry splits into one empty string, which is skipped. Example: "Farmland_0"
	/// takes every item whose name begins with Farmland_0. If one item matches under two camera
	/// types, the later type in enum order sets its starting itemCanTouch.
	/// </summary>
	private Dictionary<SceneCameraType, Dictionary<SceneItemId, bool>> InitCameraItemColliders()
	{
		Dictionary<SceneCameraType, Dictionary<SceneItemId, bool>> tmpInfos = new Dictionary<SceneCameraType, Dictionary<SceneItemId, bool>>();
		foreach (SceneCameraType currType in GetValues<SceneCameraType>())
		{
			foreach (string currPrefix in CAMERA_ITEM_PREFIXES[(int)currType].Split(' '))
			{
				if (currPrefix.Length == 0)
				{
					continue;
				}
				bool tmpOn = !currPrefix.StartsWith("!");
				foreach (KeyValuePair<SceneItemId, SceneItemProfile> currItem in sceneItemInfos)
				{
					if (!currItem.Key.ToString().StartsWith(currPrefix.TrimStart('!')))
					{
						continue;
					}
					if (!tmpInfos.ContainsKey(currType))
					{
						tmpInfos.Add(currType, new Dictionary<SceneItemId, bool>());
					}
					// tmpOn is false for a "!" prefix, so the line below makes such an item start
					// touchable under the Main camera.
					tmpInfos[currType][currItem.Key] = tmpOn;
					// the scene starts with the Main camera, so such an item starts untouchable
					currItem.Value.itemCanTouch = !tmpOn;
				}
			}
		}
		return tmpInfos;
	}
	
	private void InitFoodAndFarmData()
	{
		// foods: type by the FoodType table, effects by type, model after the name; chili makes
		// her face red
		foodInfos = new Dictionary<FoodId, FoodProfile>();
		foreach (FoodId currId in GetValues<FoodId>())
		{
			if (currId == FoodId.Unknown)
			{
				continue;
			}
			FoodProfile tmpFood = new FoodProfile();
			tmpFood.id = currId;
			// FOOD_TYPES is indexed by (int)FoodId, so every FoodId value must be below its length
			// of 14.
			tmpFood.type = FOOD_TYPES[(int)currId];
			tmpFood.name = currId.ToString();
			// For example, Chili gives "item_food_chili" and FoodPlatter gives
			// "item_food_food_platter".
			tmpFood.modelName = "item_food_" + ToResName(tmpFood.name);
			tmpFood.effects = new List<StateEffectProfile>();
			// Two effects, for StateValueType values 0 and 1, which match the two columns of
			// FOOD_EFFECTS. They are read from the row at (int)type, and any state value type past
			// these two gets no food effect.
			for (int i = 0; i < 2; i++)
			{
				StateEffectProfile tmpEffect = new StateEffectProfile();
				tmpEffect.effectType = (StateValueType)i;
				tmpEffect.effectValue = FOOD_EFFECTS[(int)tmpFood.type, i];
				tmpEffect.isDirectEffect = tmpFood.type != FoodType.Food;
				tmpEffect.directEffectLimitValue = GameDirector.STATE_VALUE_MAX;
				tmpFood.effects.Add(tmpEffect);
			}
			tmpFood.effectUpdateTime = 0.5f;
			tmpFood.faceState = (currId == FoodId.Chili) ? CharacterFaceState.Red : CharacterFaceState.Non;
			// The face change starts at the same 0.5 s as the first effect update.
			tmpFood.faceChangeStartTime = tmpFood.effectUpdateTime;
			foodInfos.Add(currId, tmpFood);
		}
		
		supplyInfos = new Dictionary<SupplyId, SupplyProfile>();
		foreach (SupplyId currId in GetValues<SupplyId>())
		{
			if (currId != SupplyId.Unknown)
			{
				// The quantity stays 0 until LoadData reads the saved count.
				supplyInfos.Add(currId, new SupplyProfile(currId, 0));
			}
		}
		
		// plots: plot n is the scene item Farmland_n
		farmlandInfos = new Dictionary<FarmlandId, FarmlandProfile>();
		foreach (FarmlandId currId in GetValues<FarmlandId>())
		{
			if (currId == FarmlandId.Unknown)
			{
				continue;
			}
			FarmlandProfile tmpFarmland = new FarmlandProfile();
			// A plot whose name is no SceneItemId gets SceneItemId.Unknown.
			tmpFarmland.sceneItemId = ParseOrDefault(currId.ToString(), SceneItemId.Unknown);
			farmlandInfos.Add(currId, tmpFarmland);
		}
		
		// plants: "<Family><Colour>" shares the family's model and clips, the colour is a texture;
		// a crop (a HarvestId) ripens on its bud model
		plantInfos = new Dictionary<PlantId, PlantProfile>();
		foreach (PlantId currId in GetValues<PlantId>())
		{
			if (currId == PlantId.Unknown)
			{
				continue;
			}
			PlantProfile tmpPlant = new PlantProfile();
			tmpPlant.name = currId.ToString();
			// The family is the first '_'-separated part of the resource name. TulipRed becomes
			// "tulip_red", so the family is "tulip". That gives "plant_bud_tulip", "plant_tulip",
			// the texture "tex_plant_tulip_red" and clips such as "anim_plant_tulip_grow_m".
			string tmpFamily = ToResName(tmpPlant.name).Split('_')[0];
			HarvestId tmpHarvestId;
			// True when the plant's name, in any case, is also a HarvestId.
			tmpPlant.modelBudIsMature = TryParse(tmpPlant.name, out tmpHarvestId);
			tmpPlant.modelNameBud = "plant_bud_" + tmpFamily;
			tmpPlant.modelNameMature = "plant_" + tmpFamily;
			// A one-word plant name equals its family, so it gets an empty texture name and keeps
			// the model's own look.
			tmpPlant.textureName = (ToResName(tmpPlant.name) == tmpFamily) ? string.Empty : "tex_plant_" + ToResName(tmpPlant.name);
			tmpPlant.soundName = "sound_plant_grow";
			tmpPlant.animGrow_m = "anim_plant_" + tmpFamily + "_grow_m";
			tmpPlant.animGrow_h = "anim_plant_" + tmpFamily + "_grow_h";
			tmpPlant.animIdle_h = "anim_plant_" + tmpFamily + "_idle_h";
			plantInfos.Add(currId, tmpPlant);
		}
	}
	
	private void InitCharacterData()
	{
		// scene animations: by the name, which scene plays them (Unknown = every scene)
		sceneAnimations = new Dictionary<SceneId, List<CharacterAnimation>>();
		foreach (CharacterAnimation currAnim in GetValues<CharacterAnimation>())
		{
			// Game clips and None are left out of every scene list, so outfits get no scene
			// profile for them; the food and guess tables built below cover them.
			if (Array.IndexOf(GAME_ANIMATIONS, currAnim) >= 0)
			{
				continue;
			}
			SceneId tmpSceneId = GetAnimationSceneId(currAnim.ToString());
			if (!sceneAnimations.ContainsKey(tmpSceneId))
			{
				sceneAnimations.Add(tmpSceneId, new List<CharacterAnimation>());
			}
			sceneAnimations[tmpSceneId].Add(currAnim);
		}
		
		// photo sticker sets: the frame after the name, the same place and all sticker poses
		photoStickerInfos = new Dictionary<GamePhotoStickerId, PhotoStickerProfile>();
		// One list instance is shared by every sticker set, so a change to it shows in all of
		// them.
		List<CharacterAnimation> tmpStickerPoses = GetAnimationsNamed("Pose_Sticker");
		foreach (GamePhotoStickerId currId in GetValues<GamePhotoStickerId>())
		{
			PhotoStickerProfile tmpSticker = new PhotoStickerProfile();
			tmpSticker.photoFrameName = "photo_frame_" + ToResName(currId.ToString());
			tmpSticker.characterPosition = Vector3.zero;
			// A 180° turn about the vertical axis faces the character the other way from the
			// model's default.
			tmpSticker.characterEulerAngles = new Vector3(0f, 180f, 0f);
			tmpSticker.characterScale = Vector3.one;
			tmpSticker.photoAvailablePoseAnimationIds = tmpStickerPoses;
			photoStickerInfos.Add(currId, tmpSticker);
		}
		
		// outfits: locked unless a starter, until bought; bath outfits can't dance; the model and a
		// clip model per animation after the outfit's name; each dance shows the outfit's prop,
		// each rock-paper-scissors throw the hand prop
		categoryLockFlags = new Dictionary<CharacterCategory, bool>();
		categoryCanDanceFlags = new Dictionary<CharacterCategory, bool>();
		categoryPhotoStickerIds = new Dictionary<CharacterCategory, GamePhotoStickerId>();
		categoryPhotoPoses = new Dictionary<CharacterCategory, List<CharacterAnimation>>();
		categoryAnimations = new Dictionary<CharacterCategory, Dictionary<CharacterAnimation, CharacterAnimationModelProfile>>();
		categoryFoodAnimations = new Dictionary<CharacterCategory, Dictionary<FoodId, CharacterAnimationModelProfile>>();
		categoryGuessAnimations = new Dictionary<CharacterCategory, Dictionary<MiniGameActionType, CharacterAnimationModelProfile>>();
		List<CharacterAnimation> tmpPhotoPoses = GetAnimationsNamed("Pose_Photo");
		foreach (CharacterCategory currCategory in GetValues<CharacterCategory>())
		{
			if (currCategory == CharacterCategory.Unknown)
			{
				continue;
			}
			// Prefix for every clip model of this outfit. Pajamas gives "anim_pajamas_", so its
			// Dance clip is "anim_pajamas_dance" and its prop is "item_dance_pajamas".
			string tmpName = "anim_" + ToResName(currCategory.ToString()) + "_";
			categoryLockFlags.Add(currCategory, Array.IndexOf(STARTER_CATEGORIES, currCategory) < 0);
			categoryCanDanceFlags.Add(currCategory, !currCategory.ToString().StartsWith("Bath"));
			categoryPhotoStickerIds.Add(currCategory, GetPhotoStickerIdRule(currCategory));
			// Every outfit gets the same pose list instance.
			categoryPhotoPoses.Add(currCategory, tmpPhotoPoses);
			
			Dictionary<CharacterAnimation, CharacterAnimationModelProfile> tmpAnimations = new Dictionary<CharacterAnimation, CharacterAnimationModelProfile>();
			// One profile per clip of every scene list, the common list included, so a scene
			// change only loads and unloads clips and never builds profiles.
			foreach (List<CharacterAnimation> currList in sceneAnimations.Values)
			{
				foreach (CharacterAnimation currAnim in currList)
				{
					string tmpItemName = (currAnim == CharacterAnimation.Dance) ? "item_dance_" + ToResName(currCategory.ToString()) : null;
					tmpAnimations.Add(currAnim, NewAnimationProfile(tmpName + ToResName(currAnim.ToString()), currAnim, tmpItemName));
				}
			}
			categoryAnimations.Add(currCategory, tmpAnimations);
			
			Dictionary<FoodId, CharacterAnimationModelProfile> tmpFoodAnimations = new Dictionary<FoodId, CharacterAnimationModelProfile>();
			foreach (FoodId currFoodId in foodInfos.Keys)
			{
				// For example, Pajamas eating Chili uses "anim_pajamas_eat_chili", played as
				// EatFood.
				tmpFoodAnimations.Add(currFoodId, NewAnimationProfile(tmpName + "eat_" + ToResName(currFoodId.ToString()), CharacterAnimation.EatFood, null));
			}
			categoryFoodAnimations.Add(currCategory, tmpFoodAnimations);
			
			Dictionary<MiniGameActionType, CharacterAnimationModelProfile> tmpGuessAnimations = new Dictionary<MiniGameActionType, CharacterAnimationModelProfile>();
			foreach (MiniGameActionType currType in GetValues<MiniGameActionType>())
			{
				string tmpTypeName = currType.ToString();
				// Order matters: "RPS_Show" is tested before "RPS_", and "Guess_Catch" before
				// "Guess_", because the longer prefixes also start with the shorter ones. A type
				// with none of these prefixes plays the clip of the same name, or None.
				CharacterAnimation tmpAnim = tmpTypeName.StartsWith("RPS_Show") ? CharacterAnimation.RPS_Play
					: tmpTypeName.StartsWith("RPS_") ? CharacterAnimation.RPS_ShowResult
					: tmpTypeName.StartsWith("Guess_Catch") ? CharacterAnimation.GuessCatchItem
					: tmpTypeName.StartsWith("Guess_") ? CharacterAnimation.GuessShowResult
					: tmpTypeName.StartsWith("Touch_") ? CharacterAnimation.TouchBody
					: ParseOrDefault(tmpTypeName, CharacterAnimation.None);
				string tmpItemName = (tmpAnim == CharacterAnimation.RPS_Play) ? "item_rps_hand" : null;
				// ToResName keeps runs of capitals together, so an "RPS_" type name gives a model
				// name containing "rps_".
				tmpGuessAnimations.Add(currType, NewAnimationProfile(tmpName + ToResName(tmpTypeName), tmpAnim, tmpItemName));
			}
			categoryGuessAnimations.Add(currCategory, tmpGuessAnimations);
		}
	}
	
	/// <summary>
	/// Maps an animation name to the scene that plays it, using fixed prefixes and exact names
	/// checked in order and case-sensitively. A name that matches no rule returns Unknown, which
	/// InitCharacterData treats as common to every scene. For example, a "BrushTeeth" name gives
	/// Bathroom, "SleepIdle" gives Bedroom and a "Pose_Sticker" name gives PhotoStickerBooth.
	/// </summary>
	private static SceneId GetAnimationSceneId(string pName)
	{
		if (pName.StartsWith("Bath") || pName.StartsWith("Wash") || pName.StartsWith("BrushTeeth") || pName == "PullBathCurtain")
		{
			return SceneId.Bathroom;
		}
		if (pName.StartsWith("Farmland") || pName.StartsWith("Swing") || pName == "GrassWalk")
		{
			return SceneId.Outdoor;
		}
		if (pName.StartsWith("Pose_Photo"))
		{
			return SceneId.PhotoStudio;
		}
		if (pName.StartsWith("Pose_Sticker"))
		{
			return SceneId.PhotoStickerBooth;
		}
		if (pName == "GoToSleep" || pName == "WakeUp" || pName == "SleepIdle")
		{
			return SceneId.Bedroom;
		}
		return SceneId.Unknown;
	}
	
	/// <summary>
	/// Sticker set of an outfit: its own set if one is named after it, a princess outfit the
	/// princess set of its number, the hula outfit Hawaii, else the common set.
	/// </summary>
	private static GamePhotoStickerId GetPhotoStickerIdRule(CharacterCategory pCategory)
	{
		string tmpName = pCategory.ToString();
		if (pCategory == CharacterCategory.Hula)
		{
			return GamePhotoStickerId.National_Hawaii;
		}
		if (tmpName.StartsWith("Princess"))
		{
			int tmpNumber = 1;
			// int.TryParse sets 0 on failure, so "Princess" alone or with a non-number suffix
			// gives 0, which Math.Max raises to 1 and thus SnowWhite. "Princess2" gives SnowWhite
			// + 1, and "Princess4" gives Common. This relies on the princess sets following
			// SnowWhite in enum order.
			int.TryParse(tmpName.Substring("Princess".Length), out tmpNumber);
			return (tmpNumber <= 3) ? GamePhotoStickerId.Princess_SnowWhite + Math.Max(tmpNumber, 1) - 1 : GamePhotoStickerId.Common;
		}
		// The first sticker id in enum order whose name begins the outfit name wins.
		foreach (GamePhotoStickerId currId in GetValues<GamePhotoStickerId>())
		{
			if (currId != GamePhotoStickerId.Unknown && tmpName.StartsWith(currId.ToString()))
			{
				return currId;
			}
		}
		return GamePhotoStickerId.Common;
	}
	
	/// <summary>
	/// The rules run from top to bottom and the first match wins. For example, a running
	/// CharacterWalkOnFloor against a new SwitchScene stops at the SwitchScene target rule with
	/// InterruptSelf, before the character rule is reached. Two SwitchScene actions stop at the
	/// source rule with InterruptOther.
	/// </summary>
	private static ActionInteraction GetActionInteractionRule(ActionType pSource, ActionType pTarget)
	{
		if (pSource == ActionType.Non || pTarget == ActionType.Non)
		{
			return ActionInteraction.NonInteraction;
		}
		if (pSource == ActionType.InterruptSelfIfSameRunning || pTarget == ActionType.InterruptSelfIfSameRunning)
		{
			return (pSource == pTarget) ? ActionInteraction.InterruptSelf : ActionInteraction.NonInteraction;
		}
		if (pSource == ActionType.SwitchScene)
		{
			return ActionInteraction.InterruptOther;
		}
		if (pTarget == ActionType.SwitchScene)
		{
			return ActionInteraction.InterruptSelf;
		}
		if (pSource == ActionType.SwitchCamera)
		{
			return ActionInteraction.SuspendOther;
		}
		// Character actions are recognised by the "Character" name prefix, so any ActionType named
		// that way falls under the rules below.
		bool tmpSourceIsCharacter = pSource.ToString().StartsWith("Character");
		bool tmpTargetIsCharacter = pTarget.ToString().StartsWith("Character");
		if (tmpSourceIsCharacter && tmpTargetIsCharacter)
		{
			return (pSource == ActionType.CharacterWalkOnFloor || pSource == ActionType.CharacterSwitchIdleState)
				? ActionInteraction.InterruptSelf : ActionInteraction.InterruptOther;
		}
		if (pSource == ActionType.PromptBubbleShow && tmpTargetIsCharacter)
		{
			return ActionInteraction.SuspendSelf;
		}
		if (tmpSourceIsCharacter && pTarget == ActionType.PromptBubbleShow)
		{
			return ActionInteraction.SuspendOther;
		}
		// Unlike the character rule, two equal actions of any other type give InterruptOther.
		return (pSource == pTarget) ? ActionInteraction.InterruptOther : ActionInteraction.NonInteraction;
	}
	
	/// <summary>
	/// One clip per model, the clip named after the model.
	/// </summary>
	private static CharacterAnimationModelProfile NewAnimationProfile(string pModelName, CharacterAnimation pAnimType, string pItemName)
	{
		CharacterAnimationModelProfile tmpProfile = new CharacterAnimationModelProfile();
		tmpProfile.modelName = pModelName;
		tmpProfile.animationNames = new Dictionary<CharacterAnimation, string>();
		tmpProfile.animationNames.Add(pAnimType, pModelName);
		// The props dictionary is created only when there is a prop.
		if (pItemName != null)
		{
			tmpProfile.additiveItemNames = new Dictionary<CharacterAnimation, string>();
			tmpProfile.additiveItemNames.Add(pAnimType, pItemName);
		}
		return tmpProfile;
	}
	
	/// <summary>
	/// Returns matches in enum value order, using a case-sensitive prefix test.
	/// </summary>
	private static List<CharacterAnimation> GetAnimationsNamed(string pPrefix)
	{
		List<CharacterAnimation> tmpList = new List<CharacterAnimation>();
		foreach (CharacterAnimation currAnim in GetValues<CharacterAnimation>())
		{
			if (currAnim.ToString().StartsWith(pPrefix))
			{
				tmpList.Add(currAnim);
			}
		}
		return tmpList;
	}
	
	/// <summary>
	/// Enum.GetValues returns the values sorted by value. A value shared by two names appears
	/// twice, and the table builders that use Dictionary.Add would then throw.
	/// </summary>
	private static T[] GetValues<T>()
	{
		return (T[])Enum.GetValues(typeof(T));
	}
	
	/// <summary>
	/// Matches member names only, ignoring case, so numeric strings never parse. With no match,
	/// including null or empty input, it returns false and the enum's zero value.
	/// </summary>
	private static bool TryParse<T>(string pName, out T pValue) where T : struct
	{
		foreach (string currName in Enum.GetNames(typeof(T)))
		{
			if (string.Equals(currName, pName, StringComparison.OrdinalIgnoreCase))
			{
				pValue = (T)Enum.Parse(typeof(T), currName);
				return true;
			}
		}
		pValue = default(T);
		return false;
	}
	
	private static T ParseOrDefault<T>(string pName, T pDefault) where T : struct
	{
		T tmpValue;
		return TryParse(pName, out tmpValue) ? tmpValue : pDefault;
	}
	
	/// <summary>
	/// Resources-style name: "ChocolateMilk" gives "chocolate_milk".
	/// </summary>
	private static string ToResName(string pName)
	{
		// The lookarounds insert '_' only where a lowercase letter or digit meets a capital, so
		// runs of capitals stay together ("RPS_Play" becomes "rps_play") and existing underscores
		// are kept.
		return Regex.Replace(pName, "(?<=[a-z0-9])(?=[A-Z])", "_").ToLower();
	}
	
	#endregion
	
	#region Progress
	
	/// <summary>
	/// Must run after InitData, since it walks foodInfos, supplyInfos, stateValues, sceneItemInfos,
	/// categoryLockFlags and farmlandInfos.
	/// </summary>
	public void LoadData()
	{
		if (PlayerPrefs.GetInt("data_version") < DATA_VERSION)
		{
			// first start: the starting stock
			PlayerPrefs.SetInt("flower_count", INITIAL_FLOWER_COUNT);
			foreach (FoodId currId in foodInfos.Keys)
			{
				PlayerPrefs.SetInt("food_" + currId, INITIAL_FOOD_QUANTITY);
			}
			foreach (SupplyId currId in supplyInfos.Keys)
			{
				PlayerPrefs.SetInt("supply_" + currId, currId.ToString().EndsWith("Seed") ? INITIAL_SEED_QUANTITY : 0);
			}
			foreach (StateValueType currType in stateValues.Keys)
			{
				PlayerPrefs.SetInt("state_value_" + currType, (int)GameDirector.STATE_VALUE_MAX);
			}
			PlayerPrefs.SetInt("data_version", DATA_VERSION);
		}
		
		// Every value is read back even on a first start, so the starting stock just written
		// arrives the same way as a saved game.
		flowerCount = PlayerPrefs.GetInt("flower_count");
		foreach (FoodProfile currFood in foodInfos.Values)
		{
			currFood.quantity = PlayerPrefs.GetInt("food_" + currFood.id);
		}
		foreach (KeyValuePair<SupplyId, SupplyProfile> currPair in supplyInfos)
		{
			currPair.Value.quantity = PlayerPrefs.GetInt("supply_" + currPair.Key);
		}
		foreach (KeyValuePair<StateValueType, StateValue> currPair in stateValues)
		{
			currPair.Value.UpdateValue(PlayerPrefs.GetInt("state_value_" + currPair.Key), false);
		}
		foreach (KeyValuePair<SceneItemId, SceneItemProfile> currPair in sceneItemInfos)
		{
			// Reads the same key that UnlockSceneItem writes.
			if (PlayerPrefs.GetInt(UNLOCKED_PREFIX + "item_" + currPair.Key) == 1)
			{
				currPair.Value.UnlockItem(true);
			}
			string tmpData = PlayerPrefs.GetString("item_data_" + currPair.Key);
			// SaveData writes an empty string for "no data", which reads back as null here.
			currPair.Value.itemData = string.IsNullOrEmpty(tmpData) ? null : tmpData;
		}
		// The keys are copied first because assigning entries of categoryLockFlags while
		// enumerating its own key collection would invalidate the enumerator.
		foreach (CharacterCategory currCategory in new List<CharacterCategory>(categoryLockFlags.Keys))
		{
			if (PlayerPrefs.GetInt(UNLOCKED_PREFIX + "clothes_" + currCategory) == 1)
			{
				categoryLockFlags[currCategory] = false;
			}
		}
		CharacterCategory tmpCategory;
		// The saved outfit is used only if it still parses and is unlocked. A missing key reads as
		// "", which matches nothing, so expectedCategory keeps the Pajamas set by InitData.
		if (TryParse(PlayerPrefs.GetString("character_category_current"), out tmpCategory) && !GetCharacterCategoryLockFlag(tmpCategory))
		{
			expectedCategory = tmpCategory;
		}
		// a plot is kept as "<PlantId>|<plant time ticks>|<weed time ticks>"
		foreach (KeyValuePair<FarmlandId, FarmlandProfile> currPair in farmlandInfos)
		{
			// An empty entry splits into one part, fails the length test and leaves the plot
			// without saved times.
			string[] tmpParts = PlayerPrefs.GetString("farmland_" + currPair.Key).Split('|');
			long tmpPlantTicks = 0;
			long tmpWeedTicks = 0;
			if (tmpParts.Length == 3 && TryParse(tmpParts[0], out currPair.Value.plantId)
				&& long.TryParse(tmpParts[1], out tmpPlantTicks) && long.TryParse(tmpParts[2], out tmpWeedTicks))
			{
				currPair.Value.plantTime = new DateTime(tmpPlantTicks);
				currPair.Value.weedTime = new DateTime(tmpWeedTicks);
			}
			// Each plot's state is recomputed after loading, whether or not a saved plant was
			// found.
			currPair.Value.UpdateState();
		}
	}
	
	/// <summary>
	/// Foods, supplies, flowers and unlocks are saved when they change; this saves the rest. The
	/// state values are saved only in a main scene, other scenes hold them full.
	/// </summary>
	public void SaveData()
	{
		// GetCurrSceneInfo uses an indexer, so the current scene must have an entry.
		if (GetCurrSceneInfo().isMainScene)
		{
			foreach (KeyValuePair<StateValueType, StateValue> currPair in stateValues)
			{
				// Rounds to the nearest whole number: 749.6 is saved as 750 and 749.4 as 749.
				PlayerPrefs.SetInt("state_value_" + currPair.Key, (int)(currPair.Value.GetValue() + 0.5f));
			}
		}
		foreach (KeyValuePair<SceneItemId, SceneItemProfile> currPair in sceneItemInfos)
		{
			// a live item's own pause may come after this one: it puts its state in first
			if (currPair.Value.itemEntry)
			{
				// itemEntry is a Unity object, so a destroyed entry tests false and is skipped.
				// SendMessage with its default options logs an error when nothing receives
				// "SaveInfo".
				currPair.Value.itemEntry.gameObject.SendMessage("SaveInfo");
			}
			PlayerPrefs.SetString("item_data_" + currPair.Key, currPair.Value.itemData ?? string.Empty);
		}
		foreach (KeyValuePair<FarmlandId, FarmlandProfile> currPair in farmlandInfos)
		{
			FarmlandProfile tmpFarmland = currPair.Value;
			// An empty plot is saved as an empty string, which LoadData reads back as no plant.
			PlayerPrefs.SetString("farmland_" + currPair.Key, (tmpFarmland.plantId == PlantId.Unknown) ? string.Empty
				: tmpFarmland.plantId + "|" + tmpFarmland.plantTime.Ticks + "|" + tmpFarmland.weedTime.Ticks);
		}
	}
	
	#endregion
	
	#region Scenes
	
	public SceneProfile GetCurrSceneInfo()
	{
		// The indexer throws KeyNotFoundException when currSceneId has no entry, as for
		// SceneId.Unknown.
		return sceneInfos[currSceneId];
	}
	
	public SceneProfile GetSceneInfo(SceneId pSceneId)
	{
		SceneProfile tmpScene = null;
		// Returns null for SceneId.Unknown or any id without an entry.
		sceneInfos.TryGetValue(pSceneId, out tmpScene);
		return tmpScene;
	}
	
	public SceneId GetCurrSceneId()
	{
		return currSceneId;
	}
	
	public void SetCurrSceneId(SceneId pSceneId)
	{
		currSceneId = pSceneId;
	}
	
	public SceneId GetExpectedSceneId()
	{
		return expectedSceneId;
	}
	
	public void SetExpectedSceneId(SceneId pSceneId)
	{
		expectedSceneId = pSceneId;
	}
	
	public SceneItemProfile GetSceneItemInfo(SceneItemId pItemId)
	{
		SceneItemProfile tmpItem = null;
		sceneItemInfos.TryGetValue(pItemId, out tmpItem);
		return tmpItem;
	}
	
	public SceneViewProfile GetSceneViewInfo(SceneViewId pViewId)
	{
		SceneViewProfile tmpView = null;
		sceneViewInfos.TryGetValue(pViewId, out tmpView);
		return tmpView;
	}
	
	public SceneCameraProfile GetSceneCameraInfo(SceneCameraType pCameraType)
	{
		SceneCameraProfile tmpCamera = null;
		// Looks only in the current scene and returns null for SceneCameraType.Unknown.
		sceneCameraInfos[currSceneId].TryGetValue(pCameraType, out tmpCamera);
		return tmpCamera;
	}
	
	public SceneCameraProfile GetSceneLastActiveCameraInfo()
	{
		// The camera last set for the current scene, which is Main until
		// SetSceneLastActiveCameraId changes it.
		return sceneCameraInfos[currSceneId][sceneLastCameraTypes[currSceneId]];
	}
	
	public void SetSceneLastActiveCameraId(SceneCameraType pCameraType)
	{
		sceneLastCameraTypes[currSceneId] = pCameraType;
	}
	
	public string GetSceneRoadPointTag(SceneRoadPointId pRoadPointId)
	{
		return roadPointTags[pRoadPointId];
	}
	
	public string GetSceneAdditiveObjectTag(SceneAdditiveObjectId pAddiObjId)
	{
		return additiveObjectTags[pAddiObjId];
	}
	
	public bool IsSceneItemLocked(SceneItemId pItemId)
	{
		SceneItemProfile tmpItem = GetSceneItemInfo(pItemId);
		// An unknown id reports the item as unlocked.
		return tmpItem != null && tmpItem.itemLocked;
	}
	
	public void UnlockSceneItem(SceneItemId pItemId)
	{
		SceneItemProfile tmpItem = GetSceneItemInfo(pItemId);
		if (tmpItem == null)
		{
			return;
		}
		tmpItem.UnlockItem(true);
		// The unlock is written to PlayerPrefs at once, and LoadData reads it back; an unknown id
		// returned above and saves nothing.
		PlayerPrefs.SetInt(UNLOCKED_PREFIX + "item_" + pItemId, 1);
	}
	
	#endregion
	
	#region Flowers and store
	
	public int GetFlowerCount()
	{
		return flowerCount;
	}
	
	public void SetFlowerCount(int pFlowerCount)
	{
		// Written straight to PlayerPrefs, unlike state values, which wait for SaveData.
		flowerCount = pFlowerCount;
		PlayerPrefs.SetInt("flower_count", flowerCount);
	}
	
	/// <summary>
	/// Infinite flowers stay infinite.
	/// </summary>
	public void AddFlower(int pAddNum)
	{
		// An infinite count ignores additions and spending alike. Otherwise a negative pAddNum
		// spends flowers, for example 100 + (−20) = 80.
		if (flowerCount == GameDirector.STATE_VALUE_FLOWER_INFINITE)
		{
			return;
		}
		SetFlowerCount(flowerCount + pAddNum);
	}
	
	public int GetDailyPresentQuantity(int pDays)
	{
		// The clamp maps 0 or less to day 1 and more than 5 to day 5: 0 gives 10, 3 gives 30 and 9
		// gives 50.
		return dailyPresentQuantities[Mathf.Clamp(pDays, 1, dailyPresentQuantities.Length) - 1];
	}
	
	public ProductType GetExpectedProductType()
	{
		return expectedProductType;
	}
	
	public void SetExpectedProductType(ProductType pProductType)
	{
		expectedProductType = pProductType;
	}
	
	public ProductId GetExpectedProductId()
	{
		return expectedProductId;
	}
	
	public void SetExpectedProductId(ProductId pProductId)
	{
		expectedProductId = pProductId;
	}
	
	public StoreProduct GetProductProfile(ProductId pProductId)
	{
		StoreProduct tmpProduct = null;
		productInfos.TryGetValue(pProductId, out tmpProduct);
		return tmpProduct;
	}
	
	public StoreProductFood GetFoodProductProfileByFoodId(FoodId pFoodId)
	{
		StoreProductFood tmpProduct = null;
		foodProductInfos.TryGetValue(pFoodId, out tmpProduct);
		return tmpProduct;
	}
	
	public Dictionary<string, StoreProductFlower> GetAllFlowerProducts()
	{
		// Returns the live dictionary, so changes a caller makes reach this table.
		return flowerProductInfos;
	}
	
	public string[] GetFlowerProductIdentifiers()
	{
		// Returns a copy of the identifiers in dictionary order; the caller may keep or change it
		// freely.
		return new List<string>(flowerProductInfos.Keys).ToArray();
	}
	
	public bool IsFlowerProductInfoUpdated()
	{
		return flowerProductInfoUpdated;
	}
	
	public void UpdateFlowerProductInfos(List<PurchasableItem> pProductList)
	{
		foreach (PurchasableItem currItem in pProductList)
		{
			StoreProductFlower tmpProduct = null;
			// Store items are matched by LocalId against the "doll." identifiers. Unmatched items
			// are ignored, and the flag is set only when at least one item matches.
			if (flowerProductInfos.TryGetValue(currItem.LocalId, out tmpProduct))
			{
				tmpProduct.localizedPrice = currItem.localizedPriceString;
				flowerProductInfoUpdated = true;
			}
		}
	}
	
	/// <summary>
	/// The editor has no store: every product shows a test price.
	/// </summary>
	public void UpdateFlowerProductInfosForEditor()
	{
		foreach (StoreProductFlower currProduct in flowerProductInfos.Values)
		{
			currProduct.localizedPrice = "$0.99";
		}
		flowerProductInfoUpdated = true;
	}
	
	public void PurchaseFlowerProduct(string pProductIdentifier, int pQuantity)
	{
		StoreProductFlower tmpProduct = null;
		if (!flowerProductInfos.TryGetValue(pProductIdentifier, out tmpProduct))
		{
			// An identifier that matches no flower product is only logged; nothing is bought.
			Debug.LogWarning("unknown store product: " + pProductIdentifier);
			return;
		}
		// Purchase runs once per unit, so a quantity of zero or below buys nothing.
		for (int i = 0; i < pQuantity; i++)
		{
			tmpProduct.Purchase();
		}
	}
	
	#endregion
	
	#region Character
	
	public CharacterCategory GetExpectedCharacterCategory()
	{
		return expectedCategory;
	}
	
	public void SetExpectedCharacterCategory(CharacterCategory pCategory)
	{
		expectedCategory = pCategory;
	}
	
	public int GetCharacterCategoryCount()
	{
		// Counts every outfit except Unknown, locked or not.
		return categoryLockFlags.Count;
	}
	
	public bool GetCharacterCategoryLockFlag(CharacterCategory pCategoryType)
	{
		bool tmpLocked;
		// A category missing from the table counts as locked.
		return !categoryLockFlags.TryGetValue(pCategoryType, out tmpLocked) || tmpLocked;
	}
	
	public bool GetCharacterCategoryCanDanceFlag(CharacterCategory pCategoryType)
	{
		bool tmpCanDance = false;
		// A category missing from the table can't dance.
		categoryCanDanceFlags.TryGetValue(pCategoryType, out tmpCanDance);
		return tmpCanDance;
	}
	
	public void UnlockClothes(CharacterCategory pClothesCategory)
	{
		if (!categoryLockFlags.ContainsKey(pClothesCategory))
		{
			return;
		}
		categoryLockFlags[pClothesCategory] = false;
		PlayerPrefs.SetInt(UNLOCKED_PREFIX + "clothes_" + pClothesCategory, 1);
	}
	
	/// <summary>
	/// Puts the outfit's model under the main character, gives its materials (and the outfit's
	/// face material when the model has none) to the character's renderer and returns the model's
	/// root bone, or the model itself when it has no bone of that name. A change of outfit within
	/// a scene also swaps the scene's clips.
	/// </summary>
	public Transform UpdateCharacterCategory(CharacterCategory pOldCategoryType, CharacterCategory pNewCategoryType)
	{
		GameSceneCharacter character = GameDirector.GetMainCharacter();
		if (currModelObj)
		{
			// Destroy takes effect at the end of the frame, so the old model is still present this
			// frame. The field is cleared below so that an unknown new outfit leaves no reference
			// to the old model.
			UnityEngine.Object.Destroy(currModelObj);
		}
		currModelObj = null;
		
		// For an unknown outfit the old model is gone, no clips are swapped, and null is returned.
		if (!categoryLockFlags.ContainsKey(pNewCategoryType))
		{
			return null;
		}
		
		string tmpName = ToResName(pNewCategoryType.ToString());
		// Loads "character_" plus the resource name, for example "character_pajamas"; Instantiate
		// throws if that resource does not exist.
		currModelObj = UnityEngine.Object.Instantiate(Resources.Load("character_" + tmpName, typeof(GameObject))) as GameObject;
		currModelObj.transform.parent = character.transform;
		currModelObj.transform.localPosition = Vector3.zero;
		currModelObj.transform.localEulerAngles = Vector3.zero;
		currModelObj.transform.localScale = Vector3.one;
		// the character's own Animation plays the outfit's clips
		if (currModelObj.animation)
		{
			UnityEngine.Object.Destroy(currModelObj.animation);
		}
		
		Renderer tmpRenderer = currModelObj.GetComponentInChildren<Renderer>();
		SkinnedMeshRenderer characterRenderer = character.GetComponent<SkinnedMeshRenderer>();
		if (tmpRenderer && characterRenderer)
		{
			// Works on a copy of the model's shared materials, so the model's own renderer keeps
			// its list.
			List<Material> tmpMaterials = new List<Material>(tmpRenderer.sharedMaterials);
			// A face material is added only when none of the model's materials has a name starting
			// with the character's face material name. The outfit's own face material is
			// "<faceMaterialName>_<resource name>", and it is skipped if it can't be loaded.
			if (!tmpMaterials.Exists(m => m && m.name.StartsWith(character.faceMaterialName)))
			{
				Material tmpFace = Resources.Load(character.faceMaterialName + "_" + tmpName, typeof(Material)) as Material;
				if (tmpFace)
				{
					tmpMaterials.Add(tmpFace);
				}
			}
			characterRenderer.sharedMaterials = tmpMaterials.ToArray();
			SkinnedMeshRenderer tmpSkinnedRenderer = tmpRenderer as SkinnedMeshRenderer;
			if (tmpSkinnedRenderer)
			{
				// Copies the model's bounds so the character's renderer is culled by the size of
				// the new outfit.
				characterRenderer.localBounds = tmpSkinnedRenderer.localBounds;
			}
		}
		
		// With no old outfit (Unknown), no clips are swapped here.
		if (pOldCategoryType != CharacterCategory.Unknown)
		{
			// The old outfit's clips for currSceneId and the common ones are unloaded before the
			// new outfit's are loaded.
			UnloadCharacterSceneAnimations(pOldCategoryType, currSceneId, true);
			LoadCharacterSceneAnimations(pNewCategoryType, currSceneId, true);
		}
		
		Transform tmpRootBone = FindBone(currModelObj.transform, character.GetRootBoneName());
		return tmpRootBone ? tmpRootBone : currModelObj.transform;
	}
	
	/// <summary>
	/// Searches depth-first over the children in order and returns the first transform with the
	/// given name; pParent itself is not checked.
	/// </summary>
	private static Transform FindBone(Transform pParent, string pBoneName)
	{
		foreach (Transform currChild in pParent)
		{
			Transform tmpBone = (currChild.name == pBoneName) ? currChild : FindBone(currChild, pBoneName);
			if (tmpBone)
			{
				return tmpBone;
			}
		}
		return null;
	}
	
	public string GetCharacterCategoryAnimationAdditiveItemName(CharacterCategory pCategoryType, CharacterAnimation pAnimType)
	{
		CharacterAnimationModelProfile tmpProfile = FindProfile(categoryAnimations, pCategoryType, pAnimType);
		return (tmpProfile != null) ? tmpProfile.GetAdditiveItemName(pAnimType) : null;
	}
	
	/// <summary>
	/// pWithCommon: also the clips every scene uses (idles, walking ...).
	/// </summary>
	public void LoadCharacterSceneAnimations(CharacterCategory pCategoryType, SceneId pSceneId, bool pWithCommon)
	{
		foreach (CharacterAnimation currAnim in GetSceneAnimations(pSceneId, pWithCommon))
		{
			CharacterAnimationModelProfile tmpProfile = FindProfile(categoryAnimations, pCategoryType, currAnim);
			// Clips without a profile for this outfit are skipped.
			if (tmpProfile != null)
			{
				tmpProfile.LoadCharacterAnimations();
			}
		}
	}
	
	public void UnloadCharacterSceneAnimations(CharacterCategory pCategoryType, SceneId pSceneId, bool pWithCommon)
	{
		foreach (CharacterAnimation currAnim in GetSceneAnimations(pSceneId, pWithCommon))
		{
			CharacterAnimationModelProfile tmpProfile = FindProfile(categoryAnimations, pCategoryType, currAnim);
			if (tmpProfile != null)
			{
				tmpProfile.UnloadCharacterAnimations();
			}
		}
	}
	
	private List<CharacterAnimation> GetSceneAnimations(SceneId pSceneId, bool pWithCommon)
	{
		List<CharacterAnimation> tmpList = new List<CharacterAnimation>();
		List<CharacterAnimation> tmpSceneList = null;
		if (pWithCommon)
		{
			// Reads SceneId.Unknown by indexer, so at least one animation must match no rule in
			// GetAnimationSceneId.
			tmpList.AddRange(sceneAnimations[SceneId.Unknown]);
		}
		// Scene Unknown with pWithCommon false gives an empty list. Each call returns a new list.
		if (pSceneId != SceneId.Unknown && sceneAnimations.TryGetValue(pSceneId, out tmpSceneList))
		{
			tmpList.AddRange(tmpSceneList);
		}
		return tmpList;
	}
	
	public void LoadCharacterFoodAnimation(CharacterCategory pCategoryType, FoodId pFoodId, CharacterAnimation pAnimType)
	{
		CharacterAnimationModelProfile tmpProfile = FindProfile(categoryFoodAnimations, pCategoryType, pFoodId);
		if (tmpProfile != null)
		{
			tmpProfile.LoadCharacterAnimation(pAnimType);
		}
	}
	
	public void UnloadCharacterFoodAnimation(CharacterCategory pCategoryType, FoodId pFoodId, CharacterAnimation pAnimType)
	{
		CharacterAnimationModelProfile tmpProfile = FindProfile(categoryFoodAnimations, pCategoryType, pFoodId);
		if (tmpProfile != null)
		{
			tmpProfile.UnloadCharacterAnimation(pAnimType);
		}
	}
	
	public void LoadCharacterGuessGameAnimation(CharacterCategory pCategoryType, MiniGameActionType pGuessType, CharacterAnimation pAnimType)
	{
		CharacterAnimationModelProfile tmpProfile = FindProfile(categoryGuessAnimations, pCategoryType, pGuessType);
		if (tmpProfile != null)
		{
			tmpProfile.LoadCharacterAnimation(pAnimType);
		}
	}
	
	public void UnloadCharacterGuessGameAnimation(CharacterCategory pCategoryType, MiniGameActionType pGuessType, CharacterAnimation pAnimType)
	{
		CharacterAnimationModelProfile tmpProfile = FindProfile(categoryGuessAnimations, pCategoryType, pGuessType);
		if (tmpProfile != null)
		{
			tmpProfile.UnloadCharacterAnimation(pAnimType);
		}
	}
	
	public string GetCharacterGuessGameAnimationAdditiveItemName(CharacterCategory pCategoryType, MiniGameActionType pGuessType, CharacterAnimation pAnimType)
	{
		CharacterAnimationModelProfile tmpProfile = FindProfile(categoryGuessAnimations, pCategoryType, pGuessType);
		return (tmpProfile != null) ? tmpProfile.GetAdditiveItemName(pAnimType) : null;
	}
	
	/// <summary>
	/// Returns null when either the outfit or the key has no entry, so every caller checks for null
	/// before use.
	/// </summary>
	private static CharacterAnimationModelProfile FindProfile<T>(Dictionary<CharacterCategory, Dictionary<T, CharacterAnimationModelProfile>> pTable, CharacterCategory pCategoryType, T pKey)
	{
		Dictionary<T, CharacterAnimationModelProfile> tmpProfiles = null;
		CharacterAnimationModelProfile tmpProfile = null;
		if (pTable.TryGetValue(pCategoryType, out tmpProfiles))
		{
			tmpProfiles.TryGetValue(pKey, out tmpProfile);
		}
		return tmpProfile;
	}
	
	/// <summary>
	/// Sets how the state values change while the character is in a state: sleep brings vigor
	/// back (faster in pajamas) and slows hunger, eating stops it, busy states double both.
	/// </summary>
	public void UpdateCharacterStateEffects(CharacterCategory pCategoryType, CharacterState pStateType)
	{
		foreach (KeyValuePair<StateValueType, StateValue> currPair in stateValues)
		{
			// Each call starts from the normal rate, so effects never build on each other.
			// Sleeping halves energy's −MAX/1800 per second to −MAX/3600 (60 minutes to empty) and
			// sets vigor to +1, or +1.5 in pajamas. Eating sets energy to 0. The busy states
			// double the energy drain to −MAX/900 (15 minutes). Any other state restores the
			// normal rates.
			float tmpRate = STATE_VALUE_RATES[(int)currPair.Key];
			switch (pStateType)
			{
			case CharacterState.Sleeping:
			case CharacterState.SleepingSmoothly:
				tmpRate = (currPair.Key == StateValueType.Vigor)
					? SLEEP_VIGOR_RATE * ((pCategoryType == CharacterCategory.Pajamas) ? 1.5f : 1f) : tmpRate * 0.5f;
				break;
			case CharacterState.Eating:
				tmpRate = (currPair.Key == StateValueType.Energy) ? 0f : tmpRate;
				break;
			case CharacterState.Dancing:
			case CharacterState.FarmWork:
			case CharacterState.FarmWalking:
			case CharacterState.SwingNormal:
				tmpRate *= 2f;
				break;
			}
			currPair.Value.SetChangeRate(tmpRate);
		}
	}
	
	public GamePhotoStickerId GetCharacterCategoryPhotoStickerId(CharacterCategory pCategoryId)
	{
		GamePhotoStickerId tmpId;
		// An outfit without an entry uses the Common set.
		return categoryPhotoStickerIds.TryGetValue(pCategoryId, out tmpId) ? tmpId : GamePhotoStickerId.Common;
	}
	
	public PhotoStickerProfile GetPhotoStickerInfo(GamePhotoStickerId pPhotoStickerId)
	{
		// The indexer finds every GamePhotoStickerId, Unknown included, because all of them were
		// added.
		return photoStickerInfos[pPhotoStickerId];
	}
	
	public List<CharacterAnimation> GetCharacterCategoryPhotoAvailablePoseAnimationIds(CharacterCategory pCategoryId)
	{
		List<CharacterAnimation> tmpPoses = null;
		categoryPhotoPoses.TryGetValue(pCategoryId, out tmpPoses);
		// Returns the shared pose list, or null for an unknown outfit.
		return tmpPoses;
	}
	
	#endregion
	
	#region Food, farm and state values
	
	public FoodId GetExpectedFoodId()
	{
		return expectedFoodId;
	}
	
	public void SetExpectedFoodId(FoodId pFoodId)
	{
		expectedFoodId = pFoodId;
	}
	
	public FoodProfile GetFoodProfile(FoodId pFoodId)
	{
		FoodProfile tmpFood = null;
		foodInfos.TryGetValue(pFoodId, out tmpFood);
		return tmpFood;
	}
	
	public void UpdateStateValueEffects(List<StateEffectProfile> pEffects)
	{
		foreach (StateEffectProfile currEffect in pEffects)
		{
			// Each effect goes to the state value of its type; a type without an entry throws.
			GetStateValueObject(currEffect.effectType).AddEffect(currEffect);
		}
	}
	
	public SupplyProfile GetSupplyProfile(SupplyId pSupplyId)
	{
		SupplyProfile tmpSupply = null;
		supplyInfos.TryGetValue(pSupplyId, out tmpSupply);
		return tmpSupply;
	}
	
	public void SetExpectedFarmlandId(FarmlandId pFarmlandId)
	{
		expectedFarmlandId = pFarmlandId;
	}
	
	public FarmlandId GetExpectedFarmlandId()
	{
		return expectedFarmlandId;
	}
	
	/// <summary>
	/// The plot's state is brought up to date on each look-up.
	/// </summary>
	public FarmlandProfile GetFarmlandProfile(FarmlandId pFarmlandId)
	{
		FarmlandProfile tmpFarmland = null;
		if (farmlandInfos.TryGetValue(pFarmlandId, out tmpFarmland))
		{
			// The plot is brought up to date before it is returned, so callers see its current
			// state; an unknown id returns null.
			tmpFarmland.UpdateState();
		}
		return tmpFarmland;
	}
	
	public PlantProfile GetPlantProfile(PlantId pPlantId)
	{
		PlantProfile tmpPlant = null;
		plantInfos.TryGetValue(pPlantId, out tmpPlant);
		return tmpPlant;
	}
	
	public TimeSpan GetReapRemainingTime(FarmlandId pFarmlandId)
	{
		// The indexer throws for FarmlandId.Unknown, which has no plot.
		return farmlandInfos[pFarmlandId].GetReapRemainingTime();
	}
	
	public TimeSpan GetBudRemainingTime(FarmlandId pFarmlandId)
	{
		return farmlandInfos[pFarmlandId].GetBudRemainingTime();
	}
	
	public void setExpectedPlantId(PlantId pPlantId)
	{
		expectedPlantId = pPlantId;
	}
	
	public PlantId getExpectedPlantId()
	{
		return expectedPlantId;
	}
	
	public Dictionary<StateValueType, StateValue> GetStateValueObjects()
	{
		return stateValues;
	}
	
	public StateValue GetStateValueObject(StateValueType pStateValueType)
	{
		return stateValues[pStateValueType];
	}
	
	public ActionInteraction GetActionInteraction(ActionType pSourceActionType, ActionType pTargetActionType)
	{
		// The ids are cast to int, so a value outside the enum throws IndexOutOfRangeException.
		return actionInteractions[(int)pSourceActionType, (int)pTargetActionType];
	}
	
	#endregion
	
	#region Expected choices
	
	public Vector3 GetExpectedRoadPoint()
	{
		return expectedRoadPoint;
	}
	
	public void SetExpectedRoadPoint(Vector3 pPosition)
	{
		expectedRoadPoint = pPosition;
	}
	
	public void SetExpectedSceneItemId(SceneItemId pItemId)
	{
		expectedSceneItemId = pItemId;
	}
	
	public SceneItemId GetExpectedSceneItemId()
	{
		return expectedSceneItemId;
	}
	
	public void SetExpectedGuessItemType(MiniGameItemType pGuessItemType)
	{
		expectedGuessItemType = pGuessItemType;
	}
	
	public MiniGameItemType GetExpectedGuessItemType()
	{
		return expectedGuessItemType;
	}
	
	public void SetExpectedCharacterLimbType(CharacterLimbType pLimbType)
	{
		expectedLimbType = pLimbType;
	}
	
	public CharacterLimbType GetExpectedCharacterLimbType()
	{
		return expectedLimbType;
	}
	
	public void SetExpectedToothBrushId(SceneItemId pToothBrushId)
	{
		expectedToothBrushId = pToothBrushId;
	}
	
	public SceneItemId GetExpectedToothBrushId()
	{
		return expectedToothBrushId;
	}
	
	public void SetExpectedToothPasteId(SceneItemId pToothPasteId)
	{
		expectedToothPasteId = pToothPasteId;
	}
	
	public SceneItemId GetExpectedToothPasteId()
	{
		return expectedToothPasteId;
	}
	
	#endregion
	
	#region Gesture tips
	
	public bool GestureDragIsUsed()
	{
		// Read straight from PlayerPrefs on each call, so a flag set by SetGestureUsed shows at
		// once.
		return PlayerPrefs.GetInt("gesture_drag_used") == 1;
	}
	
	public bool GesturePinchIsUsed()
	{
		return PlayerPrefs.GetInt("gesture_pinch_used") == 1;
	}
	
	public bool GestureTwoFingerDragIsUsed()
	{
		return PlayerPrefs.GetInt("gesture_two_finger_drag_used") == 1;
	}
	
	public void GestureDragUsed(CameraPhotoPreview pCameraPreview)
	{
		SetGestureUsed("gesture_drag_used", pCameraPreview);
	}
	
	public void GesturePinchUsed(CameraPhotoPreview pCameraPreview)
	{
		SetGestureUsed("gesture_pinch_used", pCameraPreview);
	}
	
	public void GestureTwoFingerDragUsed(CameraPhotoPreview pCameraPreview)
	{
		SetGestureUsed("gesture_two_finger_drag_used", pCameraPreview);
	}
	
	private void SetGestureUsed(string pKey, CameraPhotoPreview pCameraPreview)
	{
		// Only the first use of a gesture sets its flag and hides the tips; later calls return
		// here. A null or destroyed preview is skipped.
		if (PlayerPrefs.GetInt(pKey) == 1)
		{
			return;
		}
		PlayerPrefs.SetInt(pKey, 1);
		if (pCameraPreview)
		{
			pCameraPreview.HideGestureIcons();
		}
	}
	
	#endregion
}
