using Xunit;

public class CoinTests
{
	[Fact]
	public void TryUseMoneyRefusesMoreCoinsThanHeldAndTakesWhatIsThere()
	{
		GameHost.Reset();
		GameHost.Data.TotalCoin = new BigDecimal("100");
		Assert.False(CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal("101")));
		Assert.Equal("100", GameHost.Data.TotalCoin.GetValue());
		Assert.True(CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal("100")));
		Assert.Equal("0", GameHost.Data.TotalCoin.GetValue());
	}
}
