using System;
using UnityEngine;
using Xunit;

public class FarmDataTests
{
	[Fact]
	public void PlotsGrowByTheTimeSincePlantingAndTheFarmIsKeptOverARestart()
	{
		TestHost.Boot();
		// a new game: free plots and no fertilizer
		FarmlandProfile plot = GameDirector.GetFarmlandProfile(FarmlandId.Farmland_05);
		Assert.Equal(FarmlandState.Free, plot.state);
		Assert.False(plot.HaveGrass());
		Assert.Equal(TimeSpan.Zero, GameDirector.GetBudRemainingTime(FarmlandId.Farmland_05));
		Assert.Equal(0, GameDirector.GetSupplyProfile(SupplyId.FertilizeNormal).quantity);

		// seeded for a minute, seeding up to the bud at 5 minutes, a bud up to the harvest at 15; weeds after 10
		int[] ages = { 30, 100, 400, 700, 1000 };
		FarmlandState[] states = { FarmlandState.Seeded, FarmlandState.Seeding, FarmlandState.Bud, FarmlandState.Bud, FarmlandState.Mature };
		for (int i = 0; i < ages.Length; i++)
		{
			Host.Execute("plot Farmland_05 Daisy " + ages[i]);
			plot = GameDirector.GetFarmlandProfile(FarmlandId.Farmland_05);
			Assert.Equal(states[i], plot.state);
			Assert.Equal(ages[i] >= 600, plot.HaveGrass());
			Assert.Equal(Math.Max(0, 300 - ages[i]), GameDirector.GetBudRemainingTime(FarmlandId.Farmland_05).TotalSeconds, 0);
			Assert.Equal(Math.Max(0, 900 - ages[i]), GameDirector.GetReapRemainingTime(FarmlandId.Farmland_05).TotalSeconds, 0);
		}

		// the plots and the bought fertilizer come back at the next start
		Host.Execute("plot Farmland_05 Daisy 400");
		GameDirector.GetProductProfile(ProductId.Supply_Fertilize).Purchase();
		Host.Execute("pause");
		Host.Boot();
		plot = GameDirector.GetFarmlandProfile(FarmlandId.Farmland_05);
		Assert.Equal(PlantId.Daisy, plot.plantId);
		Assert.Equal(FarmlandState.Bud, plot.state);
		Assert.Equal(FarmlandState.Free, GameDirector.GetFarmlandProfile(FarmlandId.Farmland_04).state);
		Assert.Equal(1, GameDirector.GetSupplyProfile(SupplyId.FertilizeNormal).quantity);
	}
}
