/*
 * Checks the plant options view shown over an outdoor plot. EnterOnPlot boots and sets up a plot
 * whose plant was sown a given number of seconds ago, then returns the view. Buttons reports, in
 * fixed order, the button ids that meet a test such as enabled, shown or hinted. The first test
 * watches the buttons come in one after another and checks the enabled and hinted buttons for
 * several plot ages. The second toggles the fertilizer options.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlantOptionTests
{
	/// <summary>
	/// The order of this array fixes the order of the ids in every string Buttons returns.
	/// </summary>
	static readonly string[] BUTTONS = { "water", "weed", "fertilize", "gain" };

	static GameGuiViewTextureTargetHintPlantOption EnterOnPlot(string pPlant, int pSecondsAgo)
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Outdoor);
		Host.Execute("state FarmWork");
		Host.Execute("plot Farmland_01 " + pPlant + " " + pSecondsAgo);
		// Switching to Outdoor again makes the scene start with the plot just set; the 3-second
		// wait lets the switch finish.
		Host.Execute("run GameActionSceneSwitch sceneId=Outdoor");
		Host.Execute("wait 3");
		return (GameGuiViewTextureTargetHintPlantOption)GameDirector.GetSceneViewInfo(SceneViewId.PlantOption).viewEntry;
	}

	static string Buttons(GameGuiView pOptions, System.Func<GameGuiView, bool> pWhich)
	{
		// This gives an empty string when no button passes the test.
		return string.Join(" ", BUTTONS.Where(id => pWhich(pOptions.GetChildViewById(id))));
	}

	[Fact]
	public void TheButtonsComeInTurnWithTexturesAndAHintByThePlotState()
	{
		// a bud grown over with weeds
		GameGuiViewTextureTargetHintPlantOption options = EnterOnPlot("RoseRed", 700);
		System.Func<GameGuiView, bool> enabled = v => ((GameGuiViewTexture)v).texture.name.EndsWith("_enable");
		// A hinted button is taken to be one whose texture colour has a red channel above 0.55.
		System.Func<GameGuiView, bool> hinted = v => v.guiTexture.color.r > 0.55f;
		Assert.Equal("water weed fertilize", Buttons(options, enabled));
		// Three buttons are enabled, but only water has come in so far.
		Assert.Equal("water", Buttons(options, v => v.IsShowed()));
		// a plot change just as a button comes in leaves it coming in
		while (!options.GetChildViewById("weed").guiTexture.enabled)
		{
			// The loop steps frame by frame until weed's texture turns on, so SwitchHint lands
			// just as weed starts coming in.
			Engine.Step();
		}
		options.SwitchHint();
		Host.Execute("wait 1");
		Assert.Equal("water weed", Buttons(options, v => v.IsShowed()));
		Host.Execute("wait 5");
		Assert.Equal("water weed fertilize", Buttons(options, v => v.IsShowed()));
		Assert.False(options.IsShowed());
		Host.Execute("wait 5");
		// The buttons keep coming in after the hint switch: all four are shown after about eleven
		// seconds.
		Assert.Equal("water weed fertilize gain", Buttons(options, v => v.IsShowed()));
		Assert.True(options.IsShowed());
		Assert.Equal("weed", Buttons(options, hinted));

		// mature, seeded, seeding: the hint moves to gain, to water, to none
		Host.Execute("plot Farmland_01 RoseRed 1000");
		options.SwitchHint();
		Host.Execute("wait 0.1");
		Assert.Equal("weed gain", Buttons(options, enabled));
		Assert.Equal("gain", Buttons(options, hinted));
		Host.Execute("plot Farmland_01 RoseRed 30");
		options.SwitchHint();
		Host.Execute("wait 0.1");
		Assert.Equal("water", Buttons(options, enabled));
		Assert.Equal("water", Buttons(options, hinted));
		Host.Execute("plot Farmland_01 RoseRed 100");
		options.SwitchHint();
		Host.Execute("wait 0.1");
		Assert.Equal("water fertilize", Buttons(options, enabled));
		Assert.Equal("", Buttons(options, hinted));
	}

	[Fact]
	public void TheFertilizerOptionsAreShownHiddenOrToggledByTheAction()
	{
		GameGuiViewTextureTargetHintPlantOption options = EnterOnPlot("Daisy", 400);
		string[] ids = { "fertilizeoptionbg", "fertilizeoptionnormal", "fertilizeoptionfast", "fertilizeoptionflash" };
		Assert.False(options.IsFertilizeOptionShowed());

		string[] runs = { "show=true", "switchShowHide=true", "switchShowHide=true", "show=false" };
		// Each entry is the expected state after the matching run. The two switchShowHide runs
		// toggle from shown to hidden and back again, and show=false hides.
		bool[] shown = { true, false, true, false };
		for (int i = 0; i < runs.Length; i++)
		{
			Host.Execute("run GameActionFertilizeOptionShowHide " + runs[i]);
			// All four fertilizer views, including the background, must share the expected state.
			Assert.All(ids, id => Assert.Equal(shown[i], options.GetChildViewById(id).IsShowed()));
		}
	}
}
