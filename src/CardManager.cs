/*
 * Keeps the player's customer cards in UserDataManager.CustomerCards and answers questions about
 * them. Init seeds eight default cards. The lottery adds chips (Exp) to cards with ids above 100
 * and creates cards it has not seen, and IsCollectCardAllById spends chips to raise levels. The
 * income helpers turn room levels from MainPriceTemplate into a per-second rate and an offline
 * coin total. Lookups go through GetCardById, which scans the list, so the other methods expect
 * Init to have seeded the list first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;//增加命名空间

/// <summary>
/// 卡牌管理器
/// </summary>
public class CardManager : BaseSingleton<CardManager>
{
    /// <summary>
    /// People-skin card ids, indexed by room id minus one for rooms 1 to 4.
    /// </summary>
    private int[] m_peopleCards = new int[] { 1002, 1005, 1008, 1014 };

    public CardManager()
    {

    }  

    public void Init()
    {
        // An empty list is treated like a missing one, so a save with no cards is seeded again.
        if(BaseSingleton<UserDataManager>.instance.CustomerCards == null || BaseSingleton<UserDataManager>.instance.CustomerCards.Count <= 0)
        {
            BaseSingleton<UserDataManager>.instance.CustomerCards = new List<CardStruct>();
            #region 创建卡牌结构体（初始几张，包括解锁的默认入口，以及玩家默认使用的第一批顾客）
            // These eight cards are created as defaults, so IsGet and GetRandomCustomerId treat
            // them as owned at any level.
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(1));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(2));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(3));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(4));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(5));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(6));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(7));
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(NewCard(8));
            #endregion
        }
    }

    /// <summary>
    /// 卡牌制作
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CardStruct NewCard(int id, bool isDefault = true)
    {
        // New cards start at level 1 with no chips; only lottery cards pass isDefault as false.
        return new CardStruct
        {
            Id = id,
            Exp = 0,
            Level = 1,
            IsDefault = isDefault
        };
    }

    /// <summary>
    /// 抽卡的方式（随机抽奖）
    /// </summary>
    public string GetCustomerCardWithLottery()
    {
        string result = string.Empty;
        bool IsRight = false;
        // Makes up to 100 draws, and the result stays empty if none of them lands on a key above
        // 100.
        for (int i = 0; i < 100; i++)
        {
            if (!IsRight)
            {
                List<FluidTemplate> cfgData = FluidTemplate.Lis();
                // Random.Range with ints excludes the upper bound, so template list indices 8 to
                // 28 are drawn.
                int RanId = UnityEngine.Random.Range(8, 29);
                FluidTemplate drawnCfg = cfgData[RanId];
                Debug.Log("<color=#00FF00>中奖了:</color> <color=#F020F0>" + drawnCfg.key + "</color>\n");
                // Only keys above 100 count as a win; a lower key just leads to another draw.
                if (int.Parse(drawnCfg.key) > 100)
                {
                    IsRight = true;
                    string key = drawnCfg.key;
                    RecordCardChip(key);
                    result = key;
                    break;
                }
            }
            else
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds one chip to the card whose id matches key, or creates that card as non-default with one
    /// chip. It then rechecks the task red dot, because the kapai task condition counts non-default
    /// cards.
    /// </summary>
    private void RecordCardChip(string key)
    {
        bool isHave = false;
        BaseSingleton<UserDataManager>.instance.CustomerCards.ForEach(child =>
        {
            if (child.Id.ToString() == key)
            {
                isHave = true;
                // CardStruct is a reference type (GetCardById returns null for it), so the chip
                // lands on the stored card itself.
                AddChip(ref child);
            }
        });
        if (!isHave)
        {
            CardStruct newCard = NewCard(int.Parse(key), false);
            AddChip(ref newCard);
            BaseSingleton<UserDataManager>.instance.CustomerCards.Add(newCard);

            //还是红点，新增卡牌
            BaseSingleton<TaskManager>.instance.CheckRed();
        }
    }

    private void AddChip(ref CardStruct card)
    {
        card.Exp++;
    }

    /// <summary>
    /// 检测是否能升级
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    public bool IsCollectCardAllById(int cardId)
    {
        // Checks and applies in one call: when the card has enough chips and is below level_max,
        // it gains a level and the chips are spent. chip_levelup_need_num is a comma list indexed
        // by the current level, capped at level_max - 1. With the list 2,4,8,16, level_max 5,
        // Level 1 and Exp 5, needNum is 4, so the card becomes level 2 with Exp 1.
        bool result = false;

        FluidTemplate FluidCfg = FluidTemplate.Tem(cardId.ToString());
        List<string> cardNeed = GameCommon.StringToList_comma(FluidCfg.chip_levelup_need_num);
        // The id must belong to a held card, because GetCardById returns null otherwise and the
        // next line reads card.Level.
        CardStruct card = GetCardById(cardId);
        int needNum = int.Parse(cardNeed[Math.Min(FluidCfg.level_max - 1, card.Level)]);
        if (card.Exp >= needNum && card.Level < FluidCfg.level_max)
        {
            result = true;
        }



        if (result)
        {
            card.Level++;
            card.Level = Math.Min(FluidCfg.level_max, card.Level);            
            card.Exp -= needNum;
        }
        return result;
    }

    /// <summary>
    /// 随机抽卡
    /// </summary>
    public int GetRandomCustomerId()
    {
        // Falls back to id 1 when the list is empty or when 100 random picks find no usable card.
        // A card is usable when its id is below 1000 and its level is above 0, or when it is a
        // default card.
        int result = 1;
        if (BaseSingleton<UserDataManager>.instance.CustomerCards != null && BaseSingleton<UserDataManager>.instance.CustomerCards.Count > 0)
        {
            bool isGet = false;
            var len = 0;
            while (!isGet && len < 100)
            {
                int randId = UnityEngine.Random.Range(0, BaseSingleton<UserDataManager>.instance.CustomerCards.Count);
                CardStruct card = BaseSingleton<UserDataManager>.instance.CustomerCards[randId];
                if ((card.Id < 1000 && card.Level > 0) || card.IsDefault)
                {
                    isGet = true;
                    result = card.Id;
                }
                len++;
            }
        }        
        return result;
    }


    /// <summary>
    /// 获取总的奖励
    /// </summary>
    public float GetTotalIncome(int roomId)
    {
        // Price rows are keyed by price level plus 1000, so level 3 reads row "1003"; roomId is a
        // 1-based index into RoomDatas.
        MainPriceTemplate priceCfg = MainPriceTemplate.Tem((BaseSingleton<UserDataManager>.instance.RoomDatas[roomId - 1].main_price_lv + 1000).ToString());
        float price = 0;
        // Rooms 1 to 5 each read their own column; any other id gives a price of 0.
        switch (roomId.ToString())
        {
            case "1":
                price = priceCfg.room01_price;
                break;
            case "2":
                price = priceCfg.room02_price;
                break;
            case "3":
                price = priceCfg.room03_price;
                break;
            case "4":
                price = priceCfg.room04_price;
                break;
            case "5":
                price = priceCfg.room05_price;
                break;
        }
        return price * BaseSingleton<UserDataManager>.instance.CoinSkillBuff;
    }

    /// <summary>
    /// 获取本秒产出
    /// </summary>
    /// <returns></returns>
    public double GetIncomeSec()
    {
        double res = 0;//放置所有的产出：Σ(房间单客收入 × 机器数 ÷ 游玩时长)
        var userData = BaseSingleton<UserDataManager>.instance;
        for (int i = 0; i < userData.RoomDatas.Count; i++)
        {
            // For each room, price times carrier count is divided by FinalSpeedTime: a price of 10
            // with 3 carriers and a time of 2 adds 15 per second.
            res += GetTotalIncome(i + 1) * userData.RoomDatas[i].main_carrierNum_lv / userData.FinalSpeedTime;
        }
        return res;
    }

    /// <summary>
    /// Cuts a number string at its first dot, so "9000.75" gives "9000"; a string with no dot, or
    /// with the dot first, comes back unchanged.
    /// </summary>
    private string GetIntString(string s)
    {
        string res = string.Empty;
        int indexOf = s.IndexOf(".");
        if (indexOf > 0)
        {
            res = s.Substring(0, indexOf);
        }
        else
        {
            res = s;
        }
        return res;
    }
    /// <summary>
    /// 单位秒
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public BigDecimal GetOfflineRewardByTime(int second)
    {
        // Income per second times the seconds, cut to whole coins: 2.5 a second over 3600 seconds
        // gives "9000".
        return new BigDecimal(GetIntString((GetIncomeSec() * second * 1d).ToString()));
    }

    /// <summary>
    /// 卡牌是否获取
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    internal bool IsGet(string key)
    {
        bool result = false;
        CardStruct card = GetCardById(int.Parse(key));
        if (card != null)
        {
            // A held card counts as owned if its level is above 0 or it is a default card.
            if (card.Level > 0 || card.IsDefault)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Counts only non-default cards, which are the ones RecordCardChip creates; the eight seeded
    /// cards are left out.
    /// </summary>
    public int GetCardNum()
    {
        int ret = 0;
        BaseSingleton<UserDataManager>.instance.CustomerCards.ForEach(child => {
            if (!child.IsDefault)
            {
                ret++;
            }
        });
        return ret;
    }

    /// <summary>
    /// 通过id获取卡牌信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    internal CardStruct GetCardById(int id)
    {
        // Scans the whole list without stopping, so with duplicate ids the last match wins.
        // Returns null when the list is null, empty or has no match.
        CardStruct ret = null;
        if(BaseSingleton<UserDataManager>.instance.CustomerCards != null && BaseSingleton<UserDataManager>.instance.CustomerCards.Count > 0)
        {
            BaseSingleton<UserDataManager>.instance.CustomerCards.ForEach(child =>
            {
                if (child.Id == id)
                {
                    ret = child;
                }
            });
        }     
        return ret;
    }

    /// <summary>
    /// 获取卡牌buff描述
    /// </summary>
    /// <param name="buff">类型</param>
    /// <returns></returns>
    public string GetBuffDes(CardBuff buff)
    {
        // buff1 to buff11 map in order to localization keys 6101 to 6111; any other value gives an
        // empty string.
        string result = string.Empty;
        switch (buff)
        {
            case CardBuff.buff1:
                result = Localization.Get("6101");
                break;
            case CardBuff.buff2:
                result = Localization.Get("6102");
                break;
            case CardBuff.buff3:
                result = Localization.Get("6103");
                break;
            case CardBuff.buff4:
                result = Localization.Get("6104");
                break;
            case CardBuff.buff5:
                result = Localization.Get("6105");
                break;
            case CardBuff.buff6:
                result = Localization.Get("6106");
                break;
            case CardBuff.buff7:
                result = Localization.Get("6107");
                break;
            case CardBuff.buff8:
                result = Localization.Get("6108");
                break;
            case CardBuff.buff9:
                result = Localization.Get("6109");
                break;
            case CardBuff.buff10:
                result = Localization.Get("6110");
                break;
            case CardBuff.buff11:
                result = Localization.Get("6111");
                break;
        }
        return result;
    }

    /// <summary>
    /// 外部获得卡牌buff
    /// </summary>
    /// <param name="buff">类型</param>
    /// <returns></returns>
    public float GetCardBuffValue(CardBuff buff)
    {
        // Returns 60 for every buff; the argument is not read.
        return 60;
    }

    /// <summary>
    /// 通过roomId获取该房间人物皮肤id
    /// </summary>
    /// <param name="roomId"></param>
    /// <returns></returns>
    public int GetCardId_people_byRoomID(int roomId)
    {
        // Room 5, and any id outside 1 to 5, gives 0, which matches no entry in m_peopleCards.
        int result = 0;
        switch (roomId)
        {
            case 1:
                result = m_peopleCards[0];
                break;
            case 2:
                result = m_peopleCards[1];
                break;
            case 3:
                result = m_peopleCards[2];
                break;
            case 4:
                result = m_peopleCards[3];
                break;
            case 5:
                result = 0;
                break;
        }
        return result;
    }

    /// <summary>
    /// 是否人物皮肤
    /// </summary>
    internal bool IsPeopleCard(int cardId)
    {
        bool result = false;
        // Scans every entry even after a match; the result is the same either way.
        for (int i = 0; i < m_peopleCards.Length; i++)
        {
            if (m_peopleCards[i] == cardId)
            {
                result = true;
            }
        }
        return result;
    }
}
