/*
 * Plain settings of one scene; lastSceneId starts at SceneId.Main.
 */
using UnityEngine;

public class SceneProfile
{
	public string sceneName;
	
	public bool isMainScene = false;
	
	public SceneId lastSceneId = SceneId.Main;
}
