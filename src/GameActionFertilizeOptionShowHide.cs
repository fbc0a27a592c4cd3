/*
 * Shows or hides the fertilize option group on the plant option view. When switchShowHide is set
 * it toggles from the group's current visibility; otherwise it forces the state given by show. If
 * the registered plant option view is not of that view type, nothing changes and the action still
 * finishes.
 */
using UnityEngine;
using System.Collections;

public class GameActionFertilizeOptionShowHide : GameAction {

    public bool show;
    public bool switchShowHide;

    protected override IEnumerator ActionProcess (int paramName)
    {
        GameGuiViewTextureTargetHintPlantOption plantOption = GameDirector.GetSceneViewInfo(SceneViewId.PlantOption).viewEntry as
            GameGuiViewTextureTargetHintPlantOption;
        if (plantOption != null) {
            if (switchShowHide) {
                if (plantOption.IsFertilizeOptionShowed()) {
                    yield return StartCoroutine(plantOption.HideFertilizeOption());
                }
                else {
                    yield return StartCoroutine(plantOption.ShowFertilizeOption());
                }
            } else {
                if (show) {
                    yield return StartCoroutine(plantOption.ShowFertilizeOption());
                }
                else {
                    yield return StartCoroutine(plantOption.HideFertilizeOption());
                }
            }
        }
        // Waits one frame before finishing, also on the path where nothing was shown or hidden.
        yield return null;
        Finished (paramName);
    }

}
