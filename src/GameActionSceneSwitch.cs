/*
 * Switches scene through the main loading indicator. Gameplay is disabled during the switch and
 * enabled again in the Finished override. A sceneId of Unknown uses the director's expected scene;
 * any other id is stored as the expected scene. After the first switch to a scene other than Main,
 * the daily present popup is shown once.
 */
using UnityEngine;
using System.Collections;

/*
 * 场景切换 
 */
[AddComponentMenu("Game/Action/Scene Switch")]
public class GameActionSceneSwitch : GameAction {

    private GameLoadingIndicator loadingIndicator;

    public SceneId sceneId = SceneId.Unknown;
    public bool showFadingOut = true;
    public bool showFadingIn = true;
    public bool showCharacter = true;

    protected override void Init() {
        base.Init();
        loadingIndicator = GameDirector.GetMainLoadingIndicator();
    }

    protected override IEnumerator ActionProcess(int paramName = -1)
    {
        // 转换场景
        SceneId currSceneId = sceneId;
        if (currSceneId == SceneId.Unknown) {
            currSceneId = GameDirector.GetExpectedSceneId();
        } else {
            GameDirector.SetExpectedSceneId(currSceneId);
        }
        GameDirector.EnableGamePlay(false);

        GameDirector.ShowHints("switch scene :" + currSceneId );
        yield return StartCoroutine(loadingIndicator.SwitchScene
                                    (currSceneId, showFadingOut, showFadingIn, showCharacter));

        // Once the flag is set, every later switch skips the popup.
        if (GameDirector.IsFirstSceneLoaded()) {
            Finished(paramName);
            yield break;
        }

        // A switch to Main does not set the flag, so the popup waits for the first scene that is
        // not Main.
        if (currSceneId != SceneId.Main) {
            GameDirector.ShowHints("show daily present");
            yield return StartCoroutine(GameDirector.ShowDailyPresentPopup());
            GameDirector.SetFirstSceneLoadedFlag(true);
        }

        Finished(paramName);
    }

    protected override void Finished(int paramName = -1) {
        // Gameplay is enabled again on both finish paths of ActionProcess.
        GameDirector.EnableGamePlay(true);
        base.Finished(paramName);
    }
}
