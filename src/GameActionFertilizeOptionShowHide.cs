using UnityEngine;
using System.Collections;

public class GameActionFertilizeOptionShowHide : GameAction {

    public bool show;
    public bool switchShowHide;

    /// <summary>
    /// Acts only if the PlantOption view is currently that GUI type; otherwise it just finishes.
    /// </summary>
    protected override IEnumerator ActionProcess (int paramName)
    {
        GameGuiViewTextureTargetHintPlantOption scene = GameDirector.GetSceneViewInfo(SceneViewId.PlantOption).viewEntry as
            GameGuiViewTextureTargetHintPlantOption;
        if (scene != null) {
            // Toggle mode ignores show and flips based on the background button's current state.
            if (switchShowHide) {
                if (scene.IsFertilizeOptionShowed()) {
                    yield return StartCoroutine(scene.HideFertilizeOption());
                }
                else {
                    yield return StartCoroutine(scene.ShowFertilizeOption());
                }
            } else {
                if (show) {
                    yield return StartCoroutine(scene.ShowFertilizeOption());
                }
                else {
                    yield return StartCoroutine(scene.HideFertilizeOption());
                }
            }
        }
        // One extra frame before finishing; the show/hide coroutines themselves return after one
        // frame, not when the animation ends.
        yield return null;
        Finished (paramName);
    }

}
