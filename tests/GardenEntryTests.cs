/*
 * Checks entering the garden. Walking in uses the outdoor walk speed with the farm UI off.
 * Returning from farm work through the farmland camera puts her in FarmNormal with the farm UI up
 * for Farmland_01. A seeded plot shows its plant icon, the time, the water hint and the focus
 * color, and after a wait the plant options. A free plot shows the seed bag and an empty time.
 */
using UnityEngine;
using Xunit;

public class GardenEntryTests
{
	[Fact]
	public void EnteringTheGardenFromFarmWorkShowsTheFarmUiForTheSelectedPlot()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Outdoor);
		GameSceneCharacter character = GameDirector.GetMainCharacter();
		// walking in: the garden's speed, no farm UI
		Assert.Equal(character.walkSpeedOutdoor, character.walkSpeed);
		Assert.False(GameDirector.GetFarmlandUI().activeSelf);

		// back from farm work on a seeded plot, last seen through the farmland camera
		Host.Execute("state FarmWork");
		// Seeded 30 seconds earlier, so the status time below reads four-something minutes.
		Host.Execute("plot Farmland_01 TulipRed 30");
		Host.Execute("run GameActionSceneSwitchCamera cameraType=Farmland");
		Host.Execute("run GameActionSceneSwitch sceneId=Outdoor");
		Host.Execute("wait 3");

		Assert.Equal(CharacterState.FarmNormal, character.GetState());
		Assert.True(GameDirector.GetFarmlandUI().activeSelf);
		GameGuiView status = GameDirector.GetSceneViewInfo(SceneViewId.FarmlandStatus).viewEntry;
		Assert.True(status.IsShowed());
		Assert.Equal("ui_icon_plant_TulipRed", ((GameGuiViewTexture)status.GetChildViewById("plant")).texture.name);
		Assert.StartsWith("00:04:", ((GameGuiViewText)status.GetChildViewById("time")).text);
		Assert.Equal("ui_icon_plant_hint_water", ((GameGuiViewTexture)status.GetChildViewById("hint")).texture.name);
		GameSceneItem plot = GameDirector.GetSceneItemInfo(SceneItemId.Farmland_01).itemEntry;
		Assert.Equal(((GameSceneItemFarmland)plot).focusColor, plot.GetComponent<Renderer>().material.color);
		// plots 1 to 3 lie on the right
		Assert.IsType<CameraFarmland>(GameDirector.GetMainCamera());
		Assert.Equal(1f, GameDirector.GetMainCamera().transform.position.x, 3);
		GameGuiViewTextureTargetHint options = (GameGuiViewTextureTargetHint)GameDirector.GetSceneViewInfo(SceneViewId.PlantOption).viewEntry;
		GameGuiViewTextureTargetHint bag = (GameGuiViewTextureTargetHint)GameDirector.GetSceneViewInfo(SceneViewId.SeedBag).viewEntry;
		Assert.Same(plot.transform, options.target);
		// On entry, the options are already aimed at the plot; they are checked as shown 16
		// seconds later.
		Host.Execute("wait 16");
		Assert.True(options.IsShowed());
		Assert.True(bag.IsHided());

		// a free plot offers the seed bag instead
		Host.Execute("plot Farmland_01 Unknown 0");
		Host.Execute("run GameActionSceneSwitch sceneId=Outdoor");
		Host.Execute("wait 3");
		// Looked up anew, since the scene was entered again.
		options = (GameGuiViewTextureTargetHint)GameDirector.GetSceneViewInfo(SceneViewId.PlantOption).viewEntry;
		bag = (GameGuiViewTextureTargetHint)GameDirector.GetSceneViewInfo(SceneViewId.SeedBag).viewEntry;
		Assert.True(bag.IsShowed());
		Assert.Same(GameDirector.GetSceneItemInfo(SceneItemId.Farmland_01).itemEntry.transform, bag.target);
		Assert.True(options.IsHided());
		Assert.Equal("", ((GameGuiViewText)GameDirector.GetSceneViewInfo(SceneViewId.FarmlandStatus).viewEntry.GetChildViewById("time")).text);
	}
}
