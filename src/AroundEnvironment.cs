/*
 * Keeps the surrounding scene in step with progress: room pieces show as finished or unfinished
 * based on the saved room count, card models follow which cards are owned, and a merchant stays
 * hidden until a cooldown timer reveals it. Start runs all three once and subscribes the two
 * refresh methods to events. OnDestroy removes those subscriptions and removes the timer by its
 * name.
 */
using QFramework;
using UnityEngine;

public class AroundEnvironment : MonoBehaviour
{
    public GameObject[] Incompletes = null;
    public GameObject[] Completes = null;
    public GameObject[] CardAreas = null;
    public Transform CardTrs = null;

    public Transform PigBank = null;
    public Transform RichMan = null;
    private void Start()
    {
        // 1.显示 房间状态
        FlushRooms();
        // 2.公司Card显示
        FlushCards();
        // 3.拉广告的商人
        ResetRichMan();

        EventMgr.Register(EventEnum.FlushCard, FlushCards);
        EventMgr.Register<bool>(EventEnum.FlushRooms, FlushRooms);
    }
    private void OnDestroy()
    {
        EventMgr.Unregister(EventEnum.FlushCard, FlushCards);
        EventMgr.Unregister<bool>(EventEnum.FlushRooms, FlushRooms);
        Timer.DestroyTimer("publicity_cd");
    }

    private void FlushRooms(bool bo = false)
    {
        // Index 0 is skipped, and Completes and CardAreas must be at least as long as Incompletes.
        // Room i counts as complete when more than i room records exist. For example, with 3
        // records, indices 1 and 2 are complete and any higher ones are not.
        for (int i = 1; i < Incompletes.Length; i++)
        {
            bool isComplete = BaseSingleton<UserDataManager>.instance.RoomDatas.Count > i;
            Incompletes[i].SetActiveOptimize(!isComplete);
            Completes[i].SetActiveOptimize(isComplete);
            CardAreas[i].SetActiveOptimize(isComplete);
        }
    }

    private void FlushCards()
    {
        var templates = FluidTemplate.Lis(); // 固定装修表
        templates.ForEach(child =>
        {
            // Only entries with isComplex 0 are handled. An owned card shows its model and hides
            // its disappear target, and an unowned card does the reverse.
            if (child.isComplex == 0)
            {
                bool isComplete = BaseSingleton<CardManager>.instance.IsGet(child.key);
                // 显示 Begin
                string modelName = child.model_name;
                GameObject card = FindGoByName(modelName);
                if (card != null)
                {
                    card.SetActiveOptimize(isComplete); // 购买完成出现的模型    
                }
                else
                {
                    Debug.LogError("显示：Card节点下没有找到配置数据:" + modelName);
                }
                // 显示End
                // 消失目标 Begin
                if (!string.IsNullOrEmpty(child.disappear))
                {
                    var who = FindGoByName(child.disappear);
                    if (who != null)
                    {
                        who.SetActiveOptimize(!isComplete); //  购买完成消失的模型
                    }
                    else
                    {
                        Debug.LogError("隐藏：Card节点下没有找到配置数据:" + child.disappear);
                    }
                }
                // 消失目标End
            }
        });
    }

    private GameObject FindGoByName(string modelName)
    {
        GameObject ans = null;
        // Searches only the grandchildren of CardTrs, in child order, returning the first name
        // match or null.
        for (int i = 0; i < CardTrs.childCount; i++)
        {
            var child = CardTrs.GetChild(i);
            for (int j = 0; j < child.childCount; j++)
            {
                if (child.GetChild(j).name == modelName)
                {
                    ans = child.GetChild(j).gameObject;
                    return ans;
                }
            }
        }
        return ans;
    }

    internal void ResetRichMan()
    {
        this.RichMan.gameObject.SetActiveOptimize(false);
        float cd_time = GlobalTemplate.Tem("publicity_cd").goobal_num; // CD时间
        // The timer is named publicity_cd so OnDestroy can remove it by that name.
        Timer.AddTimer(cd_time, false, TimerDict.RichManADTime, "publicity_cd", (object[] _) =>
         {
             this.RichMan.gameObject.SetActiveOptimize(true); // CD结束 显示
         });
    }

}
