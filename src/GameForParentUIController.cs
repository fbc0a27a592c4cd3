/*
 * Shows a language-specific badge that opens a web page when tapped. Start makes the first
 * instance the singleton, uses the Chinese texture for Chinese and the English one for every other
 * language, sizes the widget with MakePixelPerfect and hooks OnItemPress. A press enlarges the
 * badge and disables game touch; the release restores the scale and starts StartShowForParent,
 * which opens the page and turns touch back on a frame later.
 */
using UnityEngine;
using System.Collections;
using RenreRia;

public class GameForParentUIController : MonoBehaviour
{
	public UITexture selfUIWidget;
	
	public Texture forparentTexChs;
	public Texture forparentTexEn;	
	
	private long mAppNumericId = 0;


	#region Singleton
	private static GameForParentUIController forParentUIController = null;

	// Use this for initialization
	void Start () 
	{
		if(forParentUIController != null)
		{
			Object.Destroy(this);
			return;
		}
		forParentUIController = this;

		if (selfUIWidget == null)
		{
			selfUIWidget = this.transform.GetComponent<UITexture>();
		}	
		Language tempLanguage = GameDirector.GetCurrLanguage();
		switch (tempLanguage)
		{
		case Language.Chinese:
			selfUIWidget.mainTexture = forparentTexChs;
			break;
		default:
			selfUIWidget.mainTexture = forparentTexEn;
			break;
		}
		selfUIWidget.MakePixelPerfect();	
		
		UIEventListener.Get(gameObject).onPress = OnItemPress;
	}

	public static GameForParentUIController ForParentUIController
	{
		get
		{
			return 	forParentUIController;
		}
	}		
	
	#endregion


	public void ShowOrHideForParent(bool pIsShow)
	{
		// Hides by alpha only; the object and its press listener stay in place.
		selfUIWidget.alpha = pIsShow ? 1 : 0;
	}
	
    void OnItemPress(GameObject pObj, bool pIsPress) 
    {
        if(pIsPress) 
		{
            transform.localScale = Vector3.one * 1.1f;
            GameDirector.SetTouchEnable(false);
        }
        else 
		{	
			transform.localScale = Vector3.one;
            
            StartCoroutine(StartShowForParent());
        }
	}
    
    IEnumerator StartShowForParent()
    {
        ShowForParents();
 
        yield return new WaitForEndOfFrame();
	   GameDirector.SetTouchEnable(true); 
    }
     
	public void ShowForParents()
	{
        RenreRia.GlobalCommon.TallenorPlatformSpecialSettings.OpenUrl("http://kidsgames.example/PrivacyPolicy.html",false);
    }
}
