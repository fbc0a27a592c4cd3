/*
 * Draws a full-screen fade and a stepping spinner in OnGUI, and runs scene switches and in-app
 * purchases through Unibill. The purchase flows share one pattern: disable touch, set
 * productRequestResult to NonConnection, show the spinner, then wait a frame at a time until a
 * billing callback or a direct branch replaces that value, and finally hide the spinner and
 * re-enable touch. isFading keeps ShowLoadingIndicator from overriding the overlay alpha while a
 * scene switch controls it. The Android-named handlers count verified and restored orders while
 * isBillingRestoring is set.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

[AddComponentMenu("Game/Global/Loading Indicator")]
public class GameLoadingIndicator : MonoBehaviour
{
	/// <summary>
	/// Alpha of the black full-screen overlay: 0 hides it, 0.75 dims the screen behind the spinner,
	/// and 1 covers a scene switch.
	/// </summary>
	public float fadeAlpha = 0.0f;
	
	public Texture2D fadeTexture;
	
	public Texture2D spinnerTexture;
	
	/// <summary>
	/// The angle jumps by spinnerStepAngle every spinnerStepTime seconds, giving a ticking
	/// rotation; 30 degrees every 0.2 s makes one full turn in 2.4 s.
	/// </summary>
	private float spinnerAngle = 0.0f;
	
	public float spinnerStepAngle = 30.0f;
	
	public float spinnerStepTime = 0.2f;
	
	private Rect spinnerArea = new Rect(0f, 0f, 0f, 0f);
	
	/// <summary>
	/// fadeArea and spinnerPosition take the screen size at construction; ShowLoadingIndicator
	/// recomputes the spinner position and area, but fadeArea keeps this value.
	/// </summary>
	private Rect fadeArea = new Rect(0f, 0f, Screen.width, Screen.height);
	
	private Vector2 spinnerPosition = new Vector2(Screen.width / 2, Screen.height / 2);
	
	private bool isLoading = false;
	
	private bool isFading = false;
	
	/// <summary>
	/// Accumulates frame time between spinner steps and is reset whenever the spinner is shown or
	/// hidden.
	/// </summary>
	private float loadTime = 0.0f;
	
	//IAP.
	private StoreKitProductRequestResult productRequestResult;
	//Android.
	private bool mIsRestoreSucceed = false;
	//Unibill.
	private PurchasableItem mCurrentPurchaseItem;

	public GameObject mMoreAppUIPrefab;

	bool isUnibillerReady         = false;
	private bool isBillingSupported         = false;
	private bool isBillingRequesting        = false;
	private bool isBillingRestoring         = false;
	/// <summary>
	/// verifiedProductCount holds orders found in verified data during a restore and still awaiting
	/// a result callback; restoredProductCount counts those that came back successful.
	/// </summary>
	private int verifiedProductCount       = 0;
	private int restoredProductCount       = 0;

	private void Awake()
	{

	}

	private void Start ()
	{
		// The more-apps UI is created once and kept across scene loads.
		GameObject MoreApps = Instantiate(mMoreAppUIPrefab,Vector3.up*100,Quaternion.identity) as GameObject;
		DontDestroyOnLoad(MoreApps);

		RenreRia.EmbeddedAdvertising.SelbeTec.InitAd("http://moreapps.example/unity_more_apps/index.json");
		RenreRia.EmbeddedAdvertising.SelbeTec.SharedController.transform.parent = this.transform;

		InitUnibillData();
	}
	
	private void OnGUI()
	{
		// GUI.color tints the texture black at fadeAlpha, then is reset to white so later GUI
		// drawing is not tinted.
		if (fadeAlpha > 0.0f)
		{
			GUI.color = new Color(0.0f, 0.0f, 0.0f, fadeAlpha);
			
			GUI.DrawTexture(fadeArea, fadeTexture);
			
			GUI.color = Color.white;
		}
		
		if (isLoading)
		{
			// The GUI matrix is rotated about the screen centre for the spinner, then rotated back
			// so the rotation does not affect other GUI drawing.
			GUIUtility.RotateAroundPivot(spinnerAngle, spinnerPosition);
			
			GUI.DrawTexture(spinnerArea, spinnerTexture);
			
			GUIUtility.RotateAroundPivot(-spinnerAngle, spinnerPosition);
			
			// Subtracting spinnerStepTime keeps the leftover time, so steps do not drift: with a
			// 0.2 step and 0.25 accumulated, 0.05 carries into the next step.
			loadTime += Time.deltaTime;
			if (loadTime > spinnerStepTime)
			{
				loadTime -= spinnerStepTime;
				
				spinnerAngle += spinnerStepAngle;
				if (spinnerAngle >= 360.0f)
				{
					spinnerAngle -= 360.0f;
				}
			}
		}
	}
	
	private void InitUnibillData()
	{
		// Without the inventory resource this object is deactivated and no billing events are
		// subscribed.
		if (Resources.Load("unibillInventory.json") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
			return ;
		}
		
		// The handlers are attached before Initialise, so onBillerReady is in place when
		// initialisation reports back.
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored  += onTransactionsRestored;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;
		Unibiller.onPurchaseDeferred += onDeferred;
		
		Unibiller.Initialise();
	}
	
	private void onBillerReady(UnibillState state)
	{
		// Only success marks billing ready, and PurchaseStoreKitProduct fails at once otherwise;
		// on Android a restore starts immediately, which on success leads through
		// onTransactionsRestored to AndroidAutoRestore.
		if (state == UnibillState.SUCCESS)
		{
			isUnibillerReady = true;
			
			if (Application.platform == RuntimePlatform.Android)
			{
				Unibiller.restoreTransactions();
			}
		}
	}
	
	private void onTransactionsRestored(bool success)
	{
		Debug.Log("Transactions restored.");
		// Only a user-started restore writes the result that RestoreStoreKitProducts polls; the
		// automatic restore at startup leaves it alone.
		if (isBillingRestoring)
		{
			productRequestResult = success ? StoreKitProductRequestResult.Success : StoreKitProductRequestResult.Failed;
		}
		if (success)
		{
			mIsRestoreSucceed = true;
			
			StartCoroutine(AndroidAutoRestore());
		}
	}
	
	private void onPurchased(PurchaseEvent e)
	{
		Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		Debug.Log(string.Format("{0} has now been purchased {1} times.",e.PurchasedItem.name, 
		                        Unibiller.GetPurchaseCount(e.PurchasedItem)));

		string PurchaseRealPrice = e.PurchasedItem.localizedPriceString;

		// A completion arriving when no purchase was requested here is logged and ignored.
		if(mCurrentPurchaseItem == null)
		{
			Debug.LogWarning("GamePluginManager -> mCurrentPurchaseItem null !");
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android)
		{
			// Success is recorded only when the event's item matches the requested one, so a
			// completion for another product does not end the wait.
			if ( mCurrentPurchaseItem.LocalId == e.PurchasedItem.LocalId )
			{
				Debug.LogWarning("GamePluginManager -> unibill onPurchased complete !");
				
				productRequestResult = StoreKitProductRequestResult.Success;

				if (QuadaNex.SharedController.AppFlyerService != null)
				{
					// The regex keeps the numeric part of the localized price, e.g. "$4.99" gives
					// "4.99".
					string PurchaseRealPriceCode = Regex.Match(e.PurchasedItem.localizedPriceString, @"[0-9]+\.?[0-9]+").Value;
					
					Debug.Log ("unibill - appFlyer - " + PurchaseRealPriceCode + " " + mCurrentPurchaseItem.isoCurrencySymbol);
					
					QuadaNex.SharedController.AppFlyerService.ReportPurchase(PurchaseRealPriceCode, mCurrentPurchaseItem.isoCurrencySymbol);
				}

			}
		}
	}
	
	private void onCancelled(PurchasableItem item)
	{
		Debug.Log("Purchase cancelled: " + item.Id);
		
		// A cancellation with no active request leaves the result untouched.
		if (mCurrentPurchaseItem == null)
		{
			Debug.LogWarning("GamePluginManager -> unibill onCancelled null !!");
			return;
		}
		
		productRequestResult = StoreKitProductRequestResult.Cancelled;
		Debug.LogWarning("GamePluginManager -> unibill onCancelled cancelled !!");
	}
	
	private void onDeferred(PurchasableItem item)
	{
		Debug.Log("Purchase deferred blud: " + item.Id);
	}
	
	private void onFailed(PurchasableItem item)
	{
		Debug.Log("Purchase failed: " + item.Id);
		
		// As with cancellation, a failure with no active request is ignored.
		if (mCurrentPurchaseItem == null)
		{
			Debug.LogWarning("GamePluginManager -> unibill onFailed null !!");
			return;
		}
		
		productRequestResult = StoreKitProductRequestResult.Failed;
		Debug.LogWarning("GamePluginManager -> unibill onFailed failed !!");
	}

	private IEnumerator AndroidAutoRestore()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Each non-consumable with at least one recorded purchase is granted again with
			// quantity 1; the coroutine finishes in a single step.
			PurchasableItem[] allItems = Unibiller.AllNonConsumablePurchasableItems;
			foreach (PurchasableItem pItem in allItems)
			{
				if (Unibiller.GetPurchaseCount(pItem) == 0)
				{
					continue;
				}
				
				GameDirector.PurchaseFlowerProduct(pItem.LocalId, 1);
			}
		}
		yield break;
	}
	
	public StoreKitProductRequestResult GetStoreKitProductRequestResult()
	{
		return productRequestResult;
	}
	
	public IEnumerator SwitchScene(SceneId pSceneId, bool pFadingOut, bool pFadingIn, bool pShowCharacter)
	{
		// Overlay UI is hidden, touch blocked and scene initialisation flagged for the whole
		// switch; all three are restored at the end.
		GameForParentUIController.ForParentUIController.ShowOrHideForParent(false);
		GameMoreAppsShow.SharedController.ShowOrHideMoreApps(false);

		GameDirector.IsSceneIniting = true;

		Debug.LogWarning ("XXXXX"+ pSceneId);
		GameDirector.SetTouchEnable(false);
		
		isFading = true;
		
		if (pFadingOut)
		{
			// The fade-out clip plays on this object's animation and is waited for by its length.
			AnimationClip clip = animation.GetClip("scene_fade_out");
			animation.Play(clip.name);
			
			yield return new WaitForSeconds(clip.length);
		}
		
		// The screen goes fully black before the spinner appears; because isFading is set,
		// ShowLoadingIndicator leaves this alpha alone.
		fadeAlpha = 1.0f;
		ShowLoadingIndicator(true);
		
		yield return StartCoroutine(GameDirector.SwitchScene(pSceneId, pShowCharacter));
		
		ShowLoadingIndicator(false);
		
		if (pFadingIn)
		{
			AnimationClip clip = animation.GetClip("scene_fade_in");
			animation.Play(clip.name);
			
			yield return new WaitForSeconds(clip.length);
		}
		
		fadeAlpha = 0f;

		// Only the Main scene brings back the for-parent UI, and the more-apps UI only when its
		// shelf location is ready.
		if (pSceneId == SceneId.Main)
		{
			if(QuadaNex.SharedController.AppShelfLocationIsReady("moreApps"))
			{
				GameMoreAppsShow.SharedController.ShowOrHideMoreApps(true);
			}

			GameForParentUIController.ForParentUIController.ShowOrHideForParent(true);
		}

		isFading = false;
		
		GameDirector.SetTouchEnable(true);

		GameDirector.IsSceneIniting = false;
	}
	
	public IEnumerator UpdateStoreKitProductInfo()
	{
		GameDirector.SetTouchEnable(false);
		
		// On device the result is Success when Unibill lists any item and Failed when it lists
		// none; elsewhere editor data is used.
		productRequestResult = StoreKitProductRequestResult.NonConnection;
		
		PurchasableItem[] allPurchaseItems = Unibiller.AllPurchasableItems;
		
		ShowLoadingIndicator(true);

		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android)
		{
			System.Collections.Generic.List<PurchasableItem> pPurchaseItems = new System.Collections.Generic.List<PurchasableItem>();
			
			foreach (PurchasableItem pItem in allPurchaseItems )
			{
				pPurchaseItems.Add(pItem);
			}

			if (pPurchaseItems.Count > 0)
			{
				GameDirector.UpdateFlowerProductInfos(pPurchaseItems);
				
				productRequestResult = StoreKitProductRequestResult.Success;
			}
			else
			{
				productRequestResult = StoreKitProductRequestResult.Failed;
			}
		}
		else
		{
			GameDirector.UpdateFlowerProductInfoForEditor();
			
			productRequestResult = StoreKitProductRequestResult.Success;
		}
		
		// Every branch above has already replaced NonConnection, so this loop ends without
		// waiting.
		while (productRequestResult == StoreKitProductRequestResult.NonConnection)
		{
			yield return new WaitForEndOfFrame();
		}
		
		ShowLoadingIndicator(false);
		
		GameDirector.SetTouchEnable(true);
	}

	public IEnumerator PurchaseStoreKitProduct(string pProductIdentifier, int pQuantity)
	{
		// When billing is not ready the method returns Failed without touching the spinner or
		// touch input.
		if (!isUnibillerReady)
		{
			productRequestResult = StoreKitProductRequestResult.Failed;
			
			yield break;
		}

		GameDirector.SetTouchEnable(false);
		
		productRequestResult = StoreKitProductRequestResult.NonConnection;
		
		ShowLoadingIndicator(true);
		
		PurchasableItem[] allConsumablePurchaseItems = Unibiller.AllConsumablePurchasableItems;
		PurchasableItem[] allNonConsumablePurchaseItems = Unibiller.AllNonConsumablePurchasableItems;
		
		bool pIsConsumable = false;

		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// The id is looked up among consumables first, then non-consumables; the first LocalId
			// match wins.
			mCurrentPurchaseItem = null;

			foreach (PurchasableItem pItem in allConsumablePurchaseItems )
			{
				if (pItem.LocalId == pProductIdentifier)
				{
			        mCurrentPurchaseItem = pItem;

					pIsConsumable = true;
                    break;
				}
			}
			
			if (mCurrentPurchaseItem == null)
			{
				foreach (PurchasableItem pItem in allNonConsumablePurchaseItems)
				{
					if (pItem.LocalId == pProductIdentifier)
					{
						mCurrentPurchaseItem = pItem;

						pIsConsumable = false;
						break;
					}
				}
			}

			// An unknown id gives NonContent; a non-consumable already owned gives Success without
			// a new store purchase, so it is granted again below.
			if (mCurrentPurchaseItem == null)
			{
				productRequestResult = StoreKitProductRequestResult.NonContent;
			}
			else
			{
				if (pIsConsumable)
				{
					Unibiller.initiatePurchase(mCurrentPurchaseItem);
				}
				else
				{
					if (Unibiller.GetPurchaseCount(mCurrentPurchaseItem) < 1)
					{
						Unibiller.initiatePurchase(mCurrentPurchaseItem);
					}
					else
					{
						productRequestResult = StoreKitProductRequestResult.Success;
					}
				}
			}
			
			// Waits until onPurchased, onCancelled or onFailed replaces NonConnection.
			while(productRequestResult == StoreKitProductRequestResult.NonConnection) 
			{
				yield return new WaitForEndOfFrame();
			}
		}
		else
		{
			yield return new WaitForSeconds(3.0f);

			// No store off the phone: nothing is bought unpaid.
			productRequestResult = StoreKitProductRequestResult.Failed;
		}
		
		// Only Success grants the product, with the quantity that was requested.
		if (productRequestResult == StoreKitProductRequestResult.Success)
		{
			GameDirector.PurchaseFlowerProduct(pProductIdentifier, pQuantity);
		}
		
		ShowLoadingIndicator(false);
		
		GameDirector.SetTouchEnable(true);
	}
	
	public IEnumerator RestoreStoreKitProducts()
	{
		ShowLoadingIndicator(true);
		
		GameDirector.SetTouchEnable(false);
		
		// isBillingRestoring lets onTransactionsRestored write the result while this waits, and is
		// cleared once a result arrives.
		productRequestResult = StoreKitProductRequestResult.NonConnection;
		
		PurchasableItem[] allItems = Unibiller.AllNonConsumablePurchasableItems;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android)
		{
			isBillingRestoring = true;
			Unibiller.restoreTransactions();
			
			while(productRequestResult == StoreKitProductRequestResult.NonConnection) 
			{
				yield return new WaitForEndOfFrame();
			}
			isBillingRestoring = false;
		}
		else
		{
			yield return new WaitForSeconds(3.0f);

			productRequestResult = StoreKitProductRequestResult.Success;
		}
		
		// On success every owned non-consumable is granted once, whether or not this restore
		// changed its count.
		if (productRequestResult == StoreKitProductRequestResult.Success)
		{
			foreach (PurchasableItem pItem in allItems)
			{
				if (Unibiller.GetPurchaseCount(pItem) == 0)
				{
					continue;
				}
				
				GameDirector.PurchaseFlowerProduct(pItem.LocalId, 1);
			}
		}
		
		ShowLoadingIndicator(false);
		
		GameDirector.SetTouchEnable(true);
	}
	
	private void ShowLoadingIndicator(bool pIsShowed)
	{
		// The spinner is recentred for the current screen; a 1024x768 screen with a 64 px texture
		// places it at (480, 352).
		spinnerPosition = new Vector2(Screen.width / 2, Screen.height / 2);
		
		spinnerArea.Set(
			(Screen.width - spinnerTexture.width) / 2,
			(Screen.height - spinnerTexture.height) / 2,
			spinnerTexture.width, spinnerTexture.height
			);
		
		// The overlay alpha is changed only when no scene fade is running: 0.75 on show and 0 on
		// hide.
		if (pIsShowed)
		{
			isLoading = true;
			loadTime = 0f;

			if (!isFading)
			{
				fadeAlpha = 0.75f;
			}
		}
		else
		{
			isLoading = false;
			loadTime = 0f;

			if (!isFading)
			{
				fadeAlpha = 0.0f;
			}
		}
	}

	void AndroidBillingSupported( bool pIsSupported )
	{ 
		// Records whether the Android store reports billing support and ends the pending request.
		isBillingRequesting = false;
		isBillingSupported = pIsSupported;
	}
	
	void AndroidPurchaseSuccessful( string pProductId )
	{
		GameDirector.PurchaseFlowerProduct(pProductId, 1);
		
		Debug.Log ("AndroidPurchaseSuccessful" + pProductId);
		
		AndroidUpdatePurchaseResult(StoreKitProductRequestResult.Success);
	}
	
	void AndroidPurchaseFailed( string pProductId )
	{
		Debug.Log ("AndroidPurchaseFailed" + pProductId);
		
		AndroidUpdatePurchaseResult(StoreKitProductRequestResult.Failed);
	}
	void AndroidPurchaseCancelled( string pProductId )
	{
		Debug.Log ("AndroidPurchaseCancelled" + pProductId);

		AndroidUpdatePurchaseResult(StoreKitProductRequestResult.Cancelled);
	}

	/// <summary>
	/// Outside a restore the result is set directly. During a restore each callback uses up one
	/// verified order and counts successes; when none remain the restore ends with Success if any
	/// order succeeded, else NonContent. With 2 verified orders, one success and one failure give 1
	/// restored and Success.
	/// </summary>
	private void AndroidUpdatePurchaseResult(StoreKitProductRequestResult pResult)
	{
		if (!isBillingRestoring)
		{
			ShowLoadingIndicator(false);
			
			productRequestResult = pResult;
		}
		else
		{
			if (verifiedProductCount > 0)
			{
				--verifiedProductCount;
				
				if (pResult == StoreKitProductRequestResult.Success)
				{
					++restoredProductCount;
				}
			}
			
			if (verifiedProductCount <= 0)
			{
				ShowLoadingIndicator(false);
				
				productRequestResult =
					(restoredProductCount > 0) ? StoreKitProductRequestResult.Success
						: StoreKitProductRequestResult.NonContent;
			}
		}
	}

	void AndroidRestoreFinished()
	{
		Debug.Log ("AndroidRestoreFinished");

		// A restore that finishes with no outstanding verified orders found nothing to restore.
		if (verifiedProductCount <= 0)
		{
			ShowLoadingIndicator(false);
			
			productRequestResult = StoreKitProductRequestResult.NonContent;
		}
	}

	void AndroidRestoreFailed( string pError )
	{
		Debug.Log ("AndroidRestoreFailed" + pError);

		ShowLoadingIndicator(false);
		
		productRequestResult = StoreKitProductRequestResult.Failed;
	}
	
	void AndroidPurchaseVerified( string pSignedData, string pSignature )
	{
		Debug.Log("AndroidPurchaseVerified");
		
		if (isBillingRestoring)
		{
			// To determine the order count.
			int orderIdCount = Regex.Matches(pSignedData, "orderId").Count;
			
			Debug.Log("older count = " + orderIdCount);

			// Each "orderId" occurrence adds one outstanding order for AndroidUpdatePurchaseResult
			// to use up; signed data listing three orders adds 3.
			verifiedProductCount += orderIdCount;
		}
	}
}
