/*
 * Asks the player, through a yes/no message box, whether to buy clothes. A yes sets the director's
 * next scene to the storeroom with clothes products and ends the action without changing the
 * category. A no reverts the character to its last unlocked category through the base
 * change-category process.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu ("Game/Action/Character Resume Category")]
public class GameActionCharacterResumeCategory : GameActionCharacterChangeCategory {
    
    protected override IEnumerator ActionProcess (int paramName = -1)
    {
		string msgTitle = GameDirector.GetText ("TXT_MessageBox_Title_Info");
		string msgContent = GameDirector.GetText ("TXT_MessageBox_Content_Purchase_Clothes");
		string msgBtnYes = GameDirector.GetText ("TXT_MessageBox_Button_Yes");
		string msgBtnNo = GameDirector.GetText ("TXT_MessageBox_Button_No");
		
		yield return StartCoroutine (GameDirector.ShowMessageBox (msgTitle, msgContent, msgBtnNo, msgBtnYes));
		
		// The answer is matched by the clicked button's displayed text, not by a button id.
		if (GameDirector.GetMessageBoxClickedButtonText () == msgBtnYes) {
			GameDirector.SetExpectedSceneId (SceneId.Storeroom);
			GameDirector.SetExpectedProductType (ProductType.Clothes);
			Finished (paramName);			
			yield break;
		}
		
		category = character.GetLastUnlockedCategory ();
		yield return StartCoroutine (base.ActionProcess (paramName));
	}    

}
