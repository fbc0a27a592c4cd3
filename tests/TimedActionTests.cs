/*
 * Checks that timed actions end when interrupted and stop their clock while suspended.
 * HoldsWhileSuspended runs a command and suspends it for 4 s, requiring it to still be running. It
 * then resumes it for 4 s and requires it to have ended, and finally interrupts it and waits a
 * second before the next command.
 */
using UnityEngine;
using Xunit;

public class TimedActionTests
{
	static void HoldsWhileSuspended(string pCommand)
	{
		GameActionCollectionSERIARY sequence = Steps.Run(pCommand);
		sequence.Suspend();
		Host.Execute("wait 4");
		// A false result from RunAction is read as the sequence not having ended.
		Assert.False(GameDirector.RunAction(sequence), pCommand + " ended while suspended");

		sequence.SendEvent(ActionExecutionEvent.Resume);
		Host.Execute("wait 4");
		Assert.True(GameDirector.RunAction(sequence), pCommand + " did not end after the resume");
		sequence.Interrupt();
		Host.Execute("wait 1");
	}

	[Fact]
	public void ADelayEndsWhenInterrupted()
	{
		TestHost.Boot();
		GameActionCollectionSERIARY sequence = Steps.Run("GameActionDelaySeconds seconds=5");
		sequence.Interrupt();
		Host.Execute("wait 1");
		// A 5 s delay reported ended after only 1 s shows the interrupt ended it.
		Assert.True(GameDirector.RunAction(sequence));
	}

	[Fact]
	public void TimedActionsStopTheirTimeWhileSuspended()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bathroom);
		Host.Execute("spawn GameSceneItem itemId=BathTub");
		HoldsWhileSuspended("GameActionCharacterEnterBathTub");

		TestHost.Enter(SceneId.Bedroom);
		// The bedroom actions below run with these items and views present.
		Host.Execute("spawn GameSceneItemCDPhonograph itemId=CD");
		Host.Execute("spawn GameSceneItemBed itemId=Bed");
		Host.Execute("spawn GameGuiViewTexturePopup viewId=Popup_RPS");
		Host.Execute("spawn GameGuiViewTexture viewId=HudLeft");
		Host.Execute("spawn GameGuiViewTexture viewId=HudRight");
		HoldsWhileSuspended("GameActionDelaySeconds seconds=1");
		HoldsWhileSuspended("GameActionCharacterDance");
		HoldsWhileSuspended("GameActionCharacterEatFood foodId=Oatmeal");
		HoldsWhileSuspended("GameActionCharacterRPSShowResult playerHandType=HandRock");
		HoldsWhileSuspended("GameActionCharacterPlayAnimation characterAnimationType=Dance");
		HoldsWhileSuspended("GameActionCharacterGoToBed");
	}
}
