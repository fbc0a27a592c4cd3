using UnityEngine;
using Xunit;

public class PromotionAppNoIdTests
{
	[Fact]
	public void APromotionWithNoIdEndsItsSequence()
	{
		TestHost.Boot();
		Host.Execute("run GameActionGetPromotionApp");

		// The director starts a sequence again only once it has ended.
		GameActionCollectionSERIARY sequence = GameObject.Find("Host Sequence GameActionGetPromotionApp").GetComponent<GameActionCollectionSERIARY>();
		Assert.True(GameDirector.RunAction(sequence));
		Assert.False(EtceteraAndroid.IsAlertShowing);
	}
}
