using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One camera of one scene. cameraEntry is filled by the scene's CameraBase of this type;
/// itemColliderInfos may be null.
/// </summary>
public class SceneCameraProfile
{
	public CameraBase cameraEntry = null;
	
	public bool cameraActive = false;
	
	public Dictionary<SceneItemId, bool> itemColliderInfos = null;
	
	public CameraHudSceneButtonTextureId sceneButtonTextureId;
	
	public CameraHudGameButtonTextureId gameButtonTextureId;
	
	public SceneViewId gameSubViewId;
}
