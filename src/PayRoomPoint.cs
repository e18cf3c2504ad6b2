/*
 * A checkout point with a line of up to three customers and a machine model that reflects room 1's
 * upgrade level. The line runs on tickets: TryToRegister hands out increasing numbers, Register
 * queues the customer, and EnterRoom sends the front customer in and advances m_doneCount. A
 * ticket's place in line is therefore its number minus m_doneCount. Customers must Register in
 * ticket order, because EnterRoom takes them in the order they were queued.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class PayRoomPoint : MonoBehaviour
{
    /// <summary>
    /// 注册编号
    /// </summary>
    private int m_registerCount;

    /// <summary>
    /// 完成编号
    /// </summary>
    private int m_doneCount;

    /// <summary>
    /// 缓存数据
    /// </summary>
    private int m_lastModelData = 0;

    /// <summary>
    /// Flips which side of the point the line extends toward.
    /// </summary>
    [SerializeField]
    private bool m_isReverse = true;

    /// <summary>
    /// 队列之间
    /// </summary>
    public Vector3 m_intervalDistanceOfLine = new Vector3(-0.5f, 0, 0);

    Queue<Customer> m_customerQueue = new Queue<Customer>();
    /// <summary>
    /// Remembered so that a newly swapped people model resumes the same clip.
    /// </summary>
    private string m_lastAnimName = "idle";

    public Transform HudPos
    {
        get
        {
            // Found by name again on every access.
            return transform.Find("HudPos");
        }
    }

    internal void Init()
    {
        FlushMachinePart();
    }

    /// <summary>
    /// 刷新人物
    /// </summary>
    public void FlushPeople()
    {
        Transform ModelPos = transform.Find("ModelPos");
        Transform people = ModelPos.GetChild(0).Find("People");

        // The people skin always comes from room 1's card, whichever room this point serves.
        bool isGet = BaseSingleton<CardManager>.instance.IsGet(
            BaseSingleton<CardManager>.instance.GetCardId_people_byRoomID(1).ToString());
        if (isGet)
        {
            // 替换卡牌
            DestroyImmediate(people.GetChild(0).gameObject);

            string modelName = FluidTemplate.Tem(
                BaseSingleton<CardManager>.instance.GetCardId_people_byRoomID(1).ToString()).model_name;
            var model = Instantiate(Resources.Load<GameObject>("Prefabs/" + modelName));
            if (model != null)
            {
                var modelTrs = model.transform;
                modelTrs.SetParent(people);
                modelTrs.localEulerAngles = Vector3.zero;
                modelTrs.localPosition = Vector3.zero;
                modelTrs.localScale = Vector3.one;

                PlayAnimation(m_lastAnimName != "idle");
            }
        }
    }
    /// <summary>
    /// 刷新机器
    /// </summary>
    public void FlushMachinePart()
    {
        Transform ModelPos = transform.Find("ModelPos");
        //基础
        var modelData = BaseSingleton<UserDataManager>.instance.GetRoomModel_CarrierLevelTemplate(BaseSingleton<UserDataManager>.instance.RoomDatas[0].main_price_lv, 1);
        // Skips the rebuild when the packed level value has not changed; m_lastModelData starts at
        // 0.
        if (modelData == m_lastModelData)
        {
            return;
        }
        m_lastModelData = modelData;
        // modelData packs two numbers: 203 means model level 2, with parts 1 to 3 shown.
        var levelLayer = modelData / 100;
        var partLayer = modelData % 100;

        Transform body = transform.Find("ModelPos");
        //销毁
        if (ModelPos != null && ModelPos.childCount > 0)
        {
            for (var i = ModelPos.childCount - 1; i >= 0; i--)
            {
                Destroy(ModelPos.GetChild(i).gameObject);
            }
        }
        if (body.childCount > 0)
        {
            // Destroy waits until the end of the frame, so the old model is removed at once here;
            // with a single old model, body.GetChild(0) below then finds the new one.
            DestroyImmediate(body.GetChild(0).gameObject);
        }

        //新增
        var rCfg = CarrierTemplate.Tem(1001.ToString());
        var carrierModelName = rCfg.model;

        // The prefab name is the carrier's model name, then a 0, then the level, so level 2 loads
        // "Prefabs/" + model + "02".
        var model = Instantiate(Resources.Load<GameObject>(string.Format("Prefabs/{0}0{1}", carrierModelName, levelLayer)));
        if (model != null)
        {
            model.transform.SetParent(body);
            model.transform.localPosition = Vector3.zero;
            model.transform.localEulerAngles = Vector3.zero;
        }

        // The model must have children named part01 to part05.
        Transform storeTrans = body.GetChild(0);
        for (int i = 1; i <= 5; i++)
        {
            if (i <= partLayer)
            {
                storeTrans.Find("part0" + i).gameObject.SetActiveOptimize(true);
            }
            else
            {
                storeTrans.Find("part0" + i).gameObject.SetActiveOptimize(false);
            }
        }
        //变化，比如人
        FlushPeople();
    }

    internal void PlayAnimation(bool isOn = true)
    {
        Transform ModelPos = transform.Find("ModelPos");
        Animator ani = ModelPos.GetChild(0).Find("People").GetChild(0).GetComponent<Animator>();

        //动画播放时间
        float time = BaseSingleton<UserDataManager>.instance.AnimationTimeOnce;
        // Animator speed is 2 divided by AnimationTimeOnce, so a time of 4 gives a speed of 0.5.
        ani.speed = 2f / time;
        m_lastAnimName = isOn ? "shouqian" : "idle";
        ani.Play(m_lastAnimName);
    }

    /// <summary>
    /// 尝试注册队列
    /// </summary>
    public int TryToRegister()
    {
        // A line holds at most three customers; a full point returns -1 without using up a ticket.
        if (GetCurLineupCount() >= 3)
        {
            return -1;
        }
        int res = m_registerCount;
        m_registerCount++;
        return res;
    }

    public void Register(Customer cus)
    {
        m_customerQueue.Enqueue(cus);
    }

    public int GetCurLineupCount()
    {
        return m_registerCount - m_doneCount;
    }

    public Vector3 GetTargetPos(int lineId)
    {
        var curLine = lineId - m_doneCount;
        // With m_isReverse true and the default interval, the front customer (curLine 0) stands
        // 0.75 units along +x and 0.3 along +z from the point. Each later place adds 0.5 more
        // along x.
        return transform.position - (m_isReverse ? 1 : -1) * m_intervalDistanceOfLine * (curLine + 1.5f) + new Vector3(0, 0, 0.3f);
    }

    public bool IsQueueTop(int lineId)
    {
        // True only for the ticket at the front of the line.
        return lineId - m_doneCount == 0;
    }

    internal void EnterRoom(int roomId, Machine targetMachine)
    {
        // Needs a registered customer waiting, because Dequeue throws on an empty queue.
        m_customerQueue.Dequeue().EnterRoom(roomId, targetMachine, m_isReverse);
        m_doneCount++;
    }
}
