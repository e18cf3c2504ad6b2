/*
 * Checks that CoinManager.TryUseMoney refuses a price above the balance, leaving the coins
 * unchanged and raising no MoneyChangedEvent; spends an exact balance to zero with one event; and
 * takes float prices in the billions.
 */
using Xunit;

public class CoinTests
{
	[Fact]
	public void TryUseMoneyRefusesMoreCoinsThanHeldAndTakesWhatIsThere()
	{
		GameHost.Reset();
		int refreshes = 0;
		EventMgr.Register(EventId.MoneyChangedEvent, () => refreshes++);
		GameHost.Data.TotalCoin = new BigDecimal("100");
		Assert.False(CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal("101")));
		Assert.Equal("100", GameHost.Data.TotalCoin.GetValue());
		Assert.Equal(0, refreshes);
		Assert.True(CoinManager.instance.TryUseMoney(MontyType.coin, new BigDecimal("100")));
		Assert.Equal("0", GameHost.Data.TotalCoin.GetValue());
		Assert.Equal(1, refreshes);
		// float prices beyond float.ToString()'s plain range
		GameHost.Data.TotalCoin = new BigDecimal("2000000000");
		Assert.False(CoinManager.instance.IsEnoughToBuy(MontyType.coin, 2.5e9f));
		// 2,000,000,000 coins cannot cover 2.5e9, but spending 1.5e9 leaves 2e9 − 1.5e9 =
		// 500,000,000.
		Assert.True(CoinManager.instance.TryUseMoney(MontyType.coin, 1.5e9f));
		Assert.Equal("500000000", GameHost.Data.TotalCoin.GetValue());
	}
}
