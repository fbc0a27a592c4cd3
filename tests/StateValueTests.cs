/*
 * Two tests of timed game state. The first shows energy holding still until the escape key is
 * sent, then energy and vigor draining over 90 seconds, and food raising energy. The second shows
 * schedule events firing only after the idle time has built up, one event per frame.
 */
using UnityEngine;
using Xunit;

public class StateValueTests
{
	static StateValue Energy { get { return GameDirector.GetStateValueObject(StateValueType.Energy); } }

	[Fact]
	public void EnergyAndVigorRunDownOnlyWhileThePlayGoesOnAndFoodRaisesThem()
	{
		TestHost.Boot();
		Steps.Do("run GameActionSceneSwitch sceneId=Bedroom", "wait 3");
		float energy = Energy.GetValue();
		Host.Execute("wait 60");
		Assert.Equal(energy, Energy.GetValue());
		Steps.Do("key escape", "wait 1");
		StateValue vigor = GameDirector.GetStateValueObject(StateValueType.Vigor);
		float[] start = { Energy.GetValue(), vigor.GetValue() };
		Host.Execute("wait 90");
		// A loss of 15 energy in 90 s is a drain of 1/6 a second, and vigor loses 10 over the same
		// time.
		Assert.Equal(start[0] - 15f, Energy.GetValue(), 0.05f);
		Assert.Equal(start[1] - 10f, vigor.GetValue(), 0.05f);
		// a drink acts at once up to the top, a meal is digested at 10 a second
		Energy.UpdateValue(280f, true);
		GameDirector.UpdateStateValueEffects(GameDirector.GetFoodProfile(FoodId.Water).effects);
		Assert.Equal(300f, Energy.GetValue());
		Energy.UpdateValue(50f, true);
		GameDirector.UpdateStateValueEffects(GameDirector.GetFoodProfile(FoodId.FoodPlatter).effects);
		Assert.Equal(50f, Energy.GetValue());
		Host.Execute("wait 10");
		// From 50, ten seconds of digestion adds 100 for 150, less the 10/6 drained meanwhile at
		// the rate found above.
		Assert.Equal(150f - 10f / 6f, Energy.GetValue(), 0.1f);
	}

	[Fact]
	public void ScheduleEventsWaitForTheIdleTimeAndFireOneAFrame()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		GameEventSchedule[] events = new GameEventSchedule[2];
		for (int i = 0; i < 2; i++)
		{
			events[i] = new GameObject("schedule").AddComponent<GameEventSchedule>();
			events[i].interval = 1f;
			events[i].idleTime = 2f;
			events[i].action = Steps.Seq("Non");
			Steps.Mark(events[i].action, i == 0 ? CharacterCategory.Dress : CharacterCategory.Yoga);
		}
		Object.FindObjectOfType<GameScheduleManager>().scheduleEvents = events;
		// no idle time while she is busy
		she.SetState(CharacterState.Dancing);
		Host.Execute("wait 3");
		Assert.Equal(0f, GameDirector.GetIdleTime());
		she.SetState(CharacterState.Normal);
		Host.Execute("wait 1.8");
		// At 1.8 s the idle time is still under the 2 s each event needs, so neither has fired.
		Assert.Equal(CharacterCategory.Pajamas, she.GetCategory());
		while (she.GetCategory() == CharacterCategory.Pajamas)
		{
			Engine.Step();
		}
		Assert.Equal(CharacterCategory.Dress, she.GetCategory());
		Engine.Step();
		Assert.Equal(CharacterCategory.Yoga, she.GetCategory());
	}
}
