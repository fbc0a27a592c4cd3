/*
 * Switches the main camera to the configured camera type through the director, waits one frame and
 * finishes.
 */
using System.Collections;
using UnityEngine;

/*
 * 场景镜头切换
 */
[AddComponentMenu("Game/Action/Scene - Switch Camera")]
public class GameActionSceneSwitchCamera : GameAction {

    public SceneCameraType cameraType;
	
    protected override IEnumerator ActionProcess(int paramName = -1)
    {
        // 切换镜头
        GameDirector.ShowHints ("scene : switch camera ["+ cameraType +"]");
        GameDirector.SwitchMainCamera (cameraType);
        yield return null;

        Finished(paramName);
    }
}
