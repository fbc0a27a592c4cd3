/*
 * Slides a more-apps button into view once the ad controller reports its shelf location ready, and
 * opens that shelf on tap. The first instance becomes the singleton and hooks the press handler.
 * Update polls readiness each frame until it first succeeds, then shows the button only in the
 * main scene. A press sets pressScale and blocks game touch; release restores the scale, shows the
 * shelf if ready and re-enables touch 0.1 seconds later.
 */
using UnityEngine;
using RenreRia;

public class GameMoreAppsShow : MonoBehaviour
{
	Vector3 mSelfScale;
	public GameObject targetMoreAppParent;
	
	public Vector3 pressScale = Vector3.one;
	private bool mMoreAppIsReady = false;

	#region Singleton
	private static GameMoreAppsShow mMoreAppController = null;
	void Start ()
	{
		// Stored so the release can undo pressScale.
		mSelfScale = transform.localScale;
		if (targetMoreAppParent == null)
		{
			targetMoreAppParent = transform.parent.gameObject;
		}
		
		// A duplicate destroys itself before its press handler is hooked.
		if(mMoreAppController != null)
		{
			Object.Destroy(this);
			return;
		}
		mMoreAppController = this;
		UIEventListener.Get(gameObject).onPress = OnSelfItemPress;  
	}
	
	void Update()
	{
	    if (mMoreAppIsReady)
	    {
	        return;
	    }
	    if (TallenorAdRewardController.SharedController.AppShelfLocationIsReady("moreApps"))
	    {
	        mMoreAppIsReady = true;
            if(GameDirector.GetCurrSceneId() == SceneId.Main)
            {
               ShowOrHideMoreApps(true); 
            }    
		}
	}
	
	public static GameMoreAppsShow SharedController
	{
		get
		{
			return 	mMoreAppController;
		}
	}		
	
	#endregion
	
	
	
	
    public void ShowOrHideMoreApps(bool pIsShow)
    {
        if (pIsShow)
        {
			iTween.MoveTo(targetMoreAppParent, iTween.Hash("position", new Vector3(-61,50,0), 
				"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.easeOutElastic));
        }
        else
        {
			iTween.MoveTo(targetMoreAppParent, iTween.Hash("position", new Vector3(-61,-100,0), 
				"islocal", true,"time", 0.3f,"easetype",iTween.EaseType.easeInBack));
        }
    }
	
	void OnSelfItemPress(GameObject pObj, bool pIsPress)
	{
		if (pIsPress)
		{
			GameDirector.SetTouchEnable(false);
			transform.localScale = pressScale;
		}
		else
		{
			transform.localScale = mSelfScale;
			if (TallenorAdRewardController.SharedController.AppShelfLocationIsReady("moreApps"))
			{
				 TallenorAdRewardController.SharedController.AppShelfShow("moreApps");
			}
			// Invoke finds SetTargetTouchEnable by name, so renaming that method stops touch from
			// being re-enabled.
			Invoke("SetTargetTouchEnable", 0.1f);
		}
	}
	
	void SetTargetTouchEnable ()
	{
	    GameDirector.SetTouchEnable(true);
	}
	
}
