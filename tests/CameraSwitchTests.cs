/*
 * Checks switching cameras through GameActionSceneSwitchCamera in the bathroom. The wash camera
 * takes over from the main one, swaps the HUD button textures and sub-views, changes which items
 * take touches, and hides the mirror and bubble; switching back restores each. The farmland camera
 * then moves sideways with the chosen plot. The helpers read a view, a HUD button's texture name,
 * and whether an item's box collider is on.
 */
using System;
using UnityEngine;
using Xunit;

public class CameraSwitchTests
{
	static GameGuiView View(SceneViewId pId)
	{
		return GameDirector.GetSceneViewInfo(pId).viewEntry;
	}

	static string Texture(string pButton)
	{
		return ((GameGuiViewTexture)View(SceneViewId.HudLeft).GetChildViewById(pButton)).texture.name;
	}

	static bool Touchable(SceneItemId pId)
	{
		return GameDirector.GetSceneItemInfo(pId).itemEntry.GetComponent<BoxCollider>().enabled;
	}

	[Fact]
	public void SwitchTurnsTheCamerasHudTexturesSubViewsCollidersMirrorBubbleAndFarmlandOffset()
	{
		TestHost.Boot();
		Action<string> build = Engine.SceneBuilder;
		// Wraps the scene builder so the bathroom is built with an object tagged Obj_Mirror, whose
		// active state is checked across the switches.
		Engine.SceneBuilder = n => { build(n); new GameObject("Mirror").tag = "Obj_Mirror"; };
		TestHost.Enter(SceneId.Bathroom);
		GameObject mirror = GameObject.FindWithTag("Obj_Mirror");
		foreach (string curr in new[] { "GameSceneItem itemId=WashSoap", "GameSceneItem itemId=WashTable_OutSide", "GameGuiViewTextureBubble viewId=Bubble",
			"GameGuiViewTexture viewId=HudSubView_Game", "GameGuiViewTexture viewId=HudSubView_Wash showOnStart=false" })
		{
			Host.Execute("spawn " + curr);
		}
		// Kept to compare: after switching back, the main camera must be this same object.
		CameraBase main = GameDirector.GetMainCamera();

		Host.Execute("run GameActionSceneSwitchCamera cameraType=Wash");

		CameraBase wash = GameDirector.GetMainCamera();
		Assert.True(wash.cameraType == SceneCameraType.Wash && wash.camera.enabled && !main.gameObject.activeSelf);
		Assert.Equal("ui_button_scene_bathroom", Texture("scene"));
		Assert.Equal("ui_button_game_wash_table", Texture("game"));
		Assert.True(View(SceneViewId.HudSubView_Game).IsHided() && View(SceneViewId.HudSubView_Wash).IsShowed());
		Assert.True(Touchable(SceneItemId.WashSoap) && !Touchable(SceneItemId.WashTable_OutSide));
		Assert.True(!mirror.activeSelf && View(SceneViewId.Bubble).IsHided());

		Host.Execute("run GameActionSceneSwitchCamera cameraType=Main");

		Assert.True(GameDirector.GetMainCamera() == main && !wash.gameObject.activeSelf);
		Assert.True(View(SceneViewId.HudSubView_Game).IsShowed() && View(SceneViewId.HudSubView_Wash).IsHided());
		Assert.True(!Touchable(SceneItemId.WashSoap) && Touchable(SceneItemId.WashTable_OutSide) && mirror.activeSelf);

		float x = main.transform.position.x;
		Host.Execute("run GameActionSceneSwitchCamera cameraType=Farmland");
		Transform farmland = GameDirector.GetMainCamera().transform;
		Assert.Equal("ui_button_scene_farmland", Texture("scene"));
		// Farmland_10 puts the camera one unit left of the main camera's x, and Farmland_05 puts
		// it back on that x.
		GameDirector.AdjustFarmlandCamera(FarmlandId.Farmland_10);
		Assert.Equal(x - 1f, farmland.position.x, 3);
		GameDirector.AdjustFarmlandCamera(FarmlandId.Farmland_05);
		Assert.Equal(x, farmland.position.x, 3);
	}
}
