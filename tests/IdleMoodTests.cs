/*
 * Checks which idle animation the bedroom character plays as energy and vigor change. Each change
 * must first play a transition clip and then settle into its steady idle clip. The test then sets
 * busy states, such as bathing or rock-paper-scissors, and checks that each maps to its own idle
 * state.
 */
using UnityEngine;
using Xunit;

public class IdleMoodTests
{
	[Fact]
	public void HerIdleFollowsEnergyAndVigorThroughItsTransitionsAndBusyStatesHaveTheirOwn()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		// energy falls below a third: hungry; fed: normal; vigor low: sleepy
		string[] steps = { "normal_to_hungry", "hungry", "hungry_to_normal", "normal", "normal_to_sleepy", "sleepy" };
		// Steps go in pairs (transition, steady). i=0 sets Energy to 100.05 and passes false as
		// the second argument. i=2 sets Energy to 250 and i=4 sets Vigor to 50, both passing true.
		for (int i = 0; i < steps.Length; i += 2)
		{
			GameDirector.GetStateValueObject(i == 4 ? StateValueType.Vigor : StateValueType.Energy).UpdateValue(i == 0 ? 100.05f : i == 2 ? 250f : 50f, i > 0);
			Host.Execute("wait 0.5");
			Assert.Equal("anim_pajamas_idle_" + steps[i], she.GetIdleAnimationState().name);
			Host.Execute("wait 1");
			Assert.Equal("anim_pajamas_idle_" + steps[i + 1], she.GetIdleAnimationState().name);
		}
		string seen = she.GetIdleState() + " ";
		// a bath begun while the way to the sleepy idle plays gets its idle once that step ends
		she.SetState(CharacterState.Dancing);
		// Going to Dancing and back to Normal restarts the normal-to-sleepy transition, so the
		// bath below begins while that clip plays.
		she.SetState(CharacterState.Normal);
		Assert.Equal("anim_pajamas_idle_normal_to_sleepy", she.GetIdleAnimationState().name);
		she.SetState(CharacterState.Bathing);
		Host.Execute("wait 1.5");
		Assert.Equal(CharacterIdleState.IdleBathing, she.GetIdleState());
		foreach (CharacterState curr in new[] { CharacterState.Dancing, CharacterState.Sleeping, CharacterState.Bathing,
			CharacterState.Washing, CharacterState.Guessing, CharacterState.RPSing })
		{
			she.SetState(curr);
			seen += she.GetIdleState() + " ";
		}
		// Dancing is the one busy state here with no idle of its own and reads None.
		Assert.Equal("IdleSleepy None IdleSleeping IdleBathing IdleWashing IdleGuessing IdleRPSing ", seen);
		Assert.Equal("anim_pajamas_rps_idle", she.GetIdleAnimationState().name);
	}
}
