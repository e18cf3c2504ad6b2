/*
 * Spawns visitors on a self-rescheduling "createCustom" timer and keeps them in a queue. Each
 * visitor's line id is the create count at spawn; its place is that id minus the gone count, which
 * grows on each dequeue. Places fill a column from the door along z for `front` slots, then turn
 * along x. The head visitor calls EnterToPay, which dequeues only when a pay point is free. After
 * paying, EnterRoom sends visitors to rooms in turn.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using TMPro;
using UnityEngine;

public class Entrance : MonoBehaviour
{
    public int MaxLineUpCount { get; set; }
    public float FlowRate { get; set; }
    private int m_createCount = 0;
    private int m_goneCount = 0;
    private GameMap m_gameMap;
    private Queue<Customer> m_customerQueue;

    /// <summary>
    /// Spacing between places: 0.8 along z in the column, then 0.8 along x after the turn.
    /// </summary>
    private Vector3 m_intervalDistanceOfFrontLine = new Vector3(0, 0, -0.8f);
    private Vector3 m_intervalDistanceOfLine = new Vector3(0.8f, 0, 0);
    /// <summary>
    /// Number of places in the column before the line turns.
    /// </summary>
    private int front = 5;

    [SerializeField]
    private Transform m_door;

    [SerializeField]
    private Transform m_begin;

    [SerializeField]
    public PayRoom m_payRoom;

    [SerializeField]
    public WayPointManager m_wayPointManager;

    [SerializeField]
    private Transform m_customNode;

    [SerializeField]
    private TextMeshPro m_textLineupNum1;

    [SerializeField]
    private TextMeshPro m_textLineupNum2;

    [SerializeField]
    private ParticleSystem m_moneyParticle;

    [SerializeField]
    private Transform m_particleNode;

    public WayPointManager m_wayPoints;

    private void Start()
    {
        // The spawn point is set to the z of the turn corner: door z - 5 × (-0.8) = door z + 4.
        m_begin.position = new Vector3(m_begin.position.x, m_begin.position.y, m_door.position.z - front * m_intervalDistanceOfFrontLine.z);
        EventMgr.Register(GameEvent.UpData, FlushData);
    }

    /// <summary>
    /// Stops spawning and returns every visitor, grouped by model under m_customNode, to the pool.
    /// Children are walked from the end, so the loops stay valid if recycling detaches them.
    /// </summary>
    public void Init(GameMap gameMap)
    {
        Timer.DestroyTimer("createCustom");
        if (m_customNode != null && m_customNode.childCount > 0)
        {
            for (int i = m_customNode.childCount -1;i >= 0; i--)
            {
                var typeNode = m_customNode.GetChild(i);
                for (int j = typeNode.childCount -1;j >= 0;j--)
                {
                    var childNode = typeNode.GetChild(j);
                    ObjectPool.GetInstance().RecycleObj(childNode.gameObject);
                }
            }
        }

        // Counters, the queue and spawning restart after a 0.1 delay, while m_payRoom.Init runs at
        // once.
        Timer.DelayCallBack(0.1f, (__) =>
        {
            this.m_gameMap = gameMap;
            m_customerQueue = new Queue<Customer>();
            m_goneCount = 0;
            m_createCount = 0;
            Timer.AddTimer(1, false, 1, "createCustom", _ =>
            {
                CreateCustom();
            });
        });
        m_payRoom.Init();
    }

    void Precondition()
    {
        // Spawns up to min(10, line count) visitors placed straight at their slots.
        int lineCount = (int)BaseSingleton<UserDataManager>.instance.GetlineCount(false);
        int Max = Math.Min(10, lineCount);
        for (int i = 0; i < Max; i++)
        {
            CreateCustom(true);
        }
    }
    int index = 0;

    internal void ShowMoneyEffect(Customer customer)
    {
        GameObject effect = null;
        // Reuses the first child if it is inactive, otherwise makes a new one. Moving the effect
        // to the last sibling keeps the longest-waiting effect at index 0, which is the one
        // checked next time.
        if (m_particleNode.childCount > 0 && !m_particleNode.GetChild(0).gameObject.activeSelf)
        {
            effect = m_particleNode.GetChild(0).gameObject;
            effect.SetActiveOptimize(true);
        }
        else
        {
            effect = GameObject.Instantiate(m_moneyParticle.gameObject);
            effect.name = "moneyEffect_" + index++;
            effect.transform.parent = m_particleNode;
        }

        effect.transform.SetSiblingIndex(m_particleNode.childCount - 1);
        effect.transform.position = customer.transform.position + new Vector3(0, 1, 0);
    }

    private int m_addPeopleNum;

    /// <summary>
    /// 创建顾客
    /// </summary>
    private void CreateCustom(bool throughTarget = false)
    {
        // Spawns only while the visitors still in line (created minus gone) are fewer than the
        // allowed line count. Visitors past the pay dequeue no longer count.
        if (m_createCount - m_goneCount < BaseSingleton<UserDataManager>.instance.GetlineCount(false))
        {
            int customerId = BaseSingleton<CardManager>.instance.GetRandomCustomerId();
            string modelName = FluidTemplate.Tem(customerId.ToString()).model_name;
            GameObject customerGo = ObjectPool.GetInstance().GetObj(modelName);
            var node = m_customNode.Find(modelName);
            if (node == null)
            {
                node = new GameObject(modelName).transform;
                node.SetParent(m_customNode);
                node.localPosition = UnityEngine.Vector3.zero;
            }
            customerGo.transform.SetParent(node);

            customerGo.transform.position = m_begin.position;
            var customer = customerGo.GetComponent<Customer>();

            if (customer != null)
            {
                // The post-increment gives the first visitor line id 0.
                customer.LineUp(customerId.ToString(), this, m_createCount++, m_wayPointManager);
                m_customerQueue.Enqueue(customer);
                if (throughTarget)
                {
                    customer.transform.position = customer.Entrance.GetTargetPos(customer.EntranceLineId);
                }
            }

            FlushData();
            if (!BaseSingleton<UserDataManager>.instance.IsOkGuideStep2 && BaseSingleton<UserDataManager>.instance.IsOpenGuide)
            {
                EventMgr.Notify<int>(GameEvent.GuideEvent, 2);
            }
        }
        // Reschedules every call, even when the line is full, so spawning keeps polling. The
        // interval is 1 / line rate; for example, a rate of 2 gives 0.5. The skill buff forces
        // 0.25 and counts calls. Once the count exceeds the template number, the buff is cleared,
        // but this call still uses 0.25.
        Timer.DestroyTimer("createCustom");
        float interval = 1f / BaseSingleton<UserDataManager>.instance.GetlineRate(false);
        if (BaseSingleton<UserDataManager>.instance.AddPeopleSkillBuff)
        {
            if (m_addPeopleNum > GlobalTemplate.Tem("addPeopleWithSkill").goobal_num)
            {
                BaseSingleton<UserDataManager>.instance.AddPeopleSkillBuff = false;
                m_addPeopleNum = 0;
            }
            interval = 0.25f;
            m_addPeopleNum++;
        }

        // With more than 18 in line, the spawn point moves along x to just past the tail: door x +
        // (1 + n) × 0.8. For example, 20 in line gives door x + 16.8.
        if (GetLineCount() > 18)
        {
            m_begin.position = new Vector3(m_door.position.x + (1 + GetLineCount()) * m_intervalDistanceOfLine.x, m_begin.position.y, m_begin.position.z);
        }

        Timer.AddTimer(interval, false, 1, "createCustom", _ =>
        {
            CreateCustom();
        });
    }

    public void OnDestroy()
    {
        EventMgr.Unregister(GameEvent.UpData, FlushData);
    }

    /// <summary>
    /// 获取默认目标位置
    /// </summary>
    /// <param name="entranceLineId"></param>
    /// <returns></returns>
    public Vector3 GetTargetPos(int entranceLineId)
    {
        // Place 0 is the door. Place 3 is door + (0,0,2.4). Place 5 is door + (0,0,4) + (0.8,0,0).
        // Place 7 is door + (0,0,4) + (2.4,0,0).
        int curCount = entranceLineId - m_goneCount;
        if (curCount < front)
        {
            return m_door.position - m_intervalDistanceOfFrontLine * curCount;
        }
        else if (curCount == front)
        {
            return m_door.position - m_intervalDistanceOfFrontLine * front + m_intervalDistanceOfLine * 1;
        }
        else
        {
            return m_door.position - m_intervalDistanceOfFrontLine * front + m_intervalDistanceOfLine * (1 + curCount - front);
        }
    }

    /// <summary>
    /// 返回是否为队列最前区
    /// </summary>
    /// <param name="entranceLineId"></param>
    /// <returns></returns>
    public bool IsQueueTop(int entranceLineId)
    {
        return entranceLineId - m_goneCount == 0;
    }

    public int GetLineCount()
    {
        return m_createCount - m_goneCount;
    }

    /// <summary>
    /// 前往支付点
    /// </summary>
    public void EnterToPay()
    {
        PayRoomPoint payPoint;
        // A result of -1 means no free pay point. The visitor stays at the head and retries from
        // LineUpToDoor next frame.
        int payPointId = m_payRoom.CheckPayRoom_IsNotFull(out payPoint);
        if (payPointId > -1)
        {
            m_customerQueue.Dequeue().EnterToPay(payPoint, payPointId);
            // Each dequeue moves every remaining visitor up one place through GetTargetPos.
            m_goneCount++;
        }
    }

    int m_roomIndex = 0;

    public void EnterRoom()
    {
    }

    /// <summary>
    /// 进入房间
    /// </summary>
    internal void EnterRoom(PayRoomPoint payPoint)
    {
        Machine targetInRoom;
        int targetRoomId = 0;
        // Rooms are tried round robin through m_roomIndex % 4. The index moves on even when the
        // room is full, so the next call tries the next room; for example, index 6 checks
        // machineRooms[2].
        if (m_gameMap.machineRooms[m_roomIndex % 4].CheckRoom_IsNotFull(out targetInRoom))
        {
            targetRoomId = m_gameMap.machineRooms[m_roomIndex % 4].RoomId;
            payPoint.EnterRoom(targetRoomId, targetInRoom);
        }
        m_roomIndex++;
    }

    private void FlushData()
    {
    }

    private void Update()
    {
    }
}
