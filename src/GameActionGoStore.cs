/*
 * Offers in a message box to buy more food. On yes it records Storeroom as the expected scene
 * along with the default product type, disables gameplay, switches scene through the main loading
 * indicator and marks itself interrupted. On no it finishes with nothing changed.
 */
using UnityEngine;
using System.Collections;

public class GameActionGoStore : GameAction {

    public ProductType defaultProductType = ProductType.Supply;

    protected override IEnumerator ActionProcess (int paramName)
    {
        string msgTitle = GameDirector.GetText("TXT_MessageBox_Title_Info");
        string msgContent = GameDirector.GetText("TXT_MessageBox_Content_Purchase_Food");
        string msgBtnYes = GameDirector.GetText("TXT_MessageBox_Button_Yes");
        string msgBtnNo = GameDirector.GetText("TXT_MessageBox_Button_No");

        yield return StartCoroutine (GameDirector.ShowMessageBox (msgTitle, msgContent, msgBtnNo, msgBtnYes));

        if (GameDirector.GetMessageBoxClickedButtonText () == msgBtnYes) {
            // The expected scene and product type are set in the director before the scene switch
            // starts.
            GameDirector.SetExpectedSceneId (SceneId.Storeroom);
            GameDirector.SetExpectedProductType (defaultProductType);

            GameLoadingIndicator sceneSwitcher = GameDirector.GetMainLoadingIndicator ();
            GameDirector.EnableGamePlay (false);

            yield return StartCoroutine (sceneSwitcher.SwitchScene (SceneId.Storeroom, true, true, false));

            interrupted = true;

        }

        Finished (paramName);
    }
}
