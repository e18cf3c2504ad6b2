/*
 * Manages the queue points under this object, one per child, each carrying a PayRoomPoint. Only as
 * many children as room 1's carrier count are active, and that set is refreshed when a machine is
 * bought. The people models refresh on PigStateChange. Customers are sent to the active point with
 * the shortest line.
 */
using UnityEngine;

public class PayRoom : MonoBehaviour
{
    internal void Init()
    {
        FlushPoints();
        for (int i = 0, ilen = transform.childCount; i < ilen; i++)
        {
            var queue = transform.GetChild(i);
            var queueCpt = queue.GetComponent<PayRoomPoint>();
            queueCpt.Init();
        }
        // These handlers are registered in Init and removed again in OnDestroy.
        EventMgr.Register<bool>((int)EventType.BuyMachine, FlushPoints);
        EventMgr.Register((int)EventType.PigStateChange, FlushPeoples);
    }

    private void OnDestroy()
    {
        EventMgr.Unregister<bool>((int)EventType.BuyMachine, FlushPoints);
        EventMgr.Unregister((int)EventType.PigStateChange, FlushPeoples);
    }

    /// <summary>
    /// 刷新灯塔
    /// </summary>
    private void FlushPoints(bool bo = false)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // With a carrier count of 2, children 0 and 1 are shown and refreshed and the rest are
            // hidden.
            if (i < BaseSingleton<UserDataManager>.instance.RoomDatas[0].main_carrierNum_lv)
            {
                transform.GetChild(i).gameObject.SetActiveOptimize(true);
                transform.GetChild(i).GetComponent<PayRoomPoint>().FlushMachinePart();
            }
            else
            {
                transform.GetChild(i).gameObject.SetActiveOptimize(false);
            }
            

        }
    }

    void FlushPeoples()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<PayRoomPoint>().FlushPeople();
        }
    }

    /// <summary>
    /// Returns the chosen point's ticket number, or -1 when even the shortest line is full.
    /// </summary>
    internal int CheckPayRoom_IsNotFull(out PayRoomPoint target)
    {
        target = FindMostFreePoint();
        return target.TryToRegister();
    }

    /// <summary>
    /// Ties keep the earlier child, so line counts of 2, 1, 1 pick child 1.
    /// </summary>
    private PayRoomPoint FindMostFreePoint()
    {
        int idTarget = 0;
        int numTarget = 0;
        for (int i = 0, ilen = transform.childCount; i < ilen; i++)
        {
            Transform queue = transform.GetChild(i);
            if (!queue.gameObject.activeSelf)
            {
                continue;
            }
            var cur = queue.GetComponent<PayRoomPoint>().GetCurLineupCount();
            if (i == 0)
            {
                idTarget = i;
                numTarget = cur;
            }
            else if (cur < numTarget)
            {
                idTarget = i;
                numTarget = cur;
            }
        }
        return transform.GetChild(idTarget).GetComponent<PayRoomPoint>();
    }
}
