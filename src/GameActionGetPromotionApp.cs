/*
 * Asks the player in a message box whether to get a promoted app. On the yes button it opens the
 * store page for the chosen app and marks the action interrupted; otherwise it just finishes.
 */
using UnityEngine;
using System.Collections;

public class GameActionGetPromotionApp: GameAction {

    public PromotionAppId 	promotionId = PromotionAppId.Non;

    protected override IEnumerator ActionProcess (int paramName)
    {
		
        // None finishes at once, so the sequence goes on.
        if (promotionId == PromotionAppId.Non) {
            Finished (paramName);
            yield break;
        }

        string msgTitle = GameDirector.GetText("TXT_MessageBox_Title_Info");
        string msgContent = GameDirector.GetText("TXT_MessageBox_Content_Promotion_App");
        string msgBtnYes = GameDirector.GetText("TXT_MessageBox_Button_RightNow");
        string msgBtnNo = GameDirector.GetText("TXT_MessageBox_Button_NotNow");

        // The default link and content text apply to any id other than the two handled below.
        string url = "http://www.studio.example";
        if (promotionId == PromotionAppId.PaintMyDress) {
            url = "https://play.google.com/store/apps/details?id=com.example.appone";
            msgContent = GameDirector.GetText("TXT_MessageBox_Content_Promotion_App_PaintMyDress_Android");
        } else if (promotionId == PromotionAppId.TallenorPrincess) {
            url = "https://play.google.com/store/apps/details?id=com.example.apptwo";
            msgContent = GameDirector.GetText("TXT_MessageBox_Content_Promotion_App_TallenorPrincess_Android");
        }


        yield return StartCoroutine (GameDirector.ShowMessageBox (msgTitle, msgContent, msgBtnNo, msgBtnYes));

        // The clicked button is identified by comparing its text with the localized yes label, so
        // the yes and no labels must differ.
        if (GameDirector.GetMessageBoxClickedButtonText () == msgBtnYes) {
            Application.OpenURL (url);
            yield return null;
            // The action is marked interrupted only after the link has opened and one frame has
            // passed.
            interrupted = true;
        }

        Finished (paramName);
    }
}
