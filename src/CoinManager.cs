/*
 * Adds and spends the player's coins (BigDecimal TotalCoin) and gems (int Gem) held in
 * UserDataManager. Each coin-adding overload ends in the BigDecimal one. That overload checks
 * whether the next mission's coin goal is passed, refreshes the UI and plays a coin sound when
 * voice is on. Spending checks affordability first and only then deducts and refreshes.
 */
using UnityEngine;

/// <summary>
/// 金币管理器
/// </summary>
public class CoinManager : BaseSingleton<CoinManager>
{
    public CoinManager()
    {

    }

    public void AddCoin(BigDecimal coin, bool showTip = false)
    {
        BaseSingleton<UserDataManager>.instance.TotalCoin += coin;

        CheckIsMissionComplete();

        EventMgr.Notify((int)EventType.RefreshUILogo);

        if (showTip)
        {
        }
        if (Voice.GetVoice()) Common.PlaySoundEffect("Common:sound_golden");
    }
    /// <summary>
    /// 添加金币  int
    /// </summary>
    public void AddCoin(int coin, bool showTip = false)
    {
        AddCoin(new BigDecimal(coin.ToString()), showTip);
    }
    /// <summary>
    /// 添加金币 string
    /// </summary>
    public void AddCoin(string coin, bool showTip = false)
    {
        AddCoin(new BigDecimal(coin), showTip);
    }
    /// <summary>
    /// 添加金币 符号e
    /// </summary>
    public void AddCoin(float coin, bool showTip = false)
    {
        AddCoin(GameCommon.ScientificNotationChangeToD(coin.ToString()), showTip);
    }

    /// <summary>
    /// 金币是否足够
    /// </summary>
    /// <param name="moneyType"></param>
    /// <param name="money"></param>
    /// <returns></returns>
    public bool IsEnoughToBuy(MontyType moneyType, BigDecimal money)
    {
        bool res = false;

        switch (moneyType)
        {
            case MontyType.coin:
                // Greater-or-equal is built from > and ==, so spending exactly the whole balance
                // is allowed.
                res = (BaseSingleton<UserDataManager>.instance.TotalCoin > money || BaseSingleton<UserDataManager>.instance.TotalCoin == money);
                break;
            case MontyType.gem:
                // Gem costs are compared as int values parsed from the BigDecimal's text.
                res = (BaseSingleton<UserDataManager>.instance.Gem > int.Parse(money.GetValue())) || (BaseSingleton<UserDataManager>.instance.Gem == int.Parse(money.GetValue()));
                break;
        }
        return res;
    }

    public bool IsEnoughToBuy(MontyType moneyType, float money)
    {
        // The "0." pattern followed by 339 '#' never uses exponent form, so a float such as 2E+10
        // becomes 20000000000 before BigDecimal reads it.
        return IsEnoughToBuy(moneyType, new BigDecimal(money.ToString("0." + new string('#', 339))));
    }

    /// <summary>
    /// 尝试花費
    /// </summary>
    public bool TryUseMoney(MontyType moneyType, BigDecimal money)
    {
        // When the check fails, nothing is deducted and no event is sent.
        bool res = IsEnoughToBuy(moneyType, money);
        if (res)
        {
            switch (moneyType)
            {
                case MontyType.coin:
                    BaseSingleton<UserDataManager>.instance.TotalCoin -= money;
                    break;
                case MontyType.gem:
                    BaseSingleton<UserDataManager>.instance.Gem -= int.Parse(money.GetValue());
                    break;
            }
            EventMgr.Notify((int)EventType.RefreshUILogo);
        }
        return res;
    }

    public bool TryUseMoney(MontyType moneyType, float money)
    {
        return TryUseMoney(moneyType, new BigDecimal(money.ToString("0." + new string('#', 339))));
    }

    public bool CheckIsMissionComplete()
    {
        bool ret = false;
        // Looks at the mission after the current room: with CurRoomId 1 it reads mission 2, and no
        // check is made past mission 4.
        MissionTemplate cfg = MissionTemplate.Tem(BaseSingleton<UserDataManager>.instance.CurRoomId + 1);
        if (cfg == null || BaseSingleton<UserDataManager>.instance.CurRoomId + 1 > 4)
        {
            return ret;
        }

        // The balance must be strictly above the goal, and the event fires again on every coin
        // addition while that holds.
        ret = BaseSingleton<UserDataManager>.instance.TotalCoin > new BigDecimal(cfg.golden.ToString("0." + new string('#', 339)));
        if (ret)
        {
            EventMgr.Notify<bool>((int)EventType.IsOpenMission, true);
        }
        return ret;
    }

}
