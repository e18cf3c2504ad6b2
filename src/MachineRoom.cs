/*
 * Manages one room and its machines. Init records the id given by GameMap and marks id 5 as the
 * spa room. The room is shown and built only once the player has at least that many room entries.
 * Building adds machines up to the room's carrier-count level, at positions taken from the first
 * mission position set. It then swaps every machine's model to match the room's price level and
 * shows the matching number of parts. Customers find seats through CheckRoom_IsNotFull, which
 * hands out the first machine not marked busy.
 */
using UnityEngine;
using System.Collections.Generic;
public class MachineRoom : MonoBehaviour
{
    private List<Machine> m_machines;
    GameMap m_gameMap;
    [SerializeField] Transform m_machinesParent;

    public int RoomId;
    public bool IsSpaRoom;

    [SerializeField] GameObject[] missionPosDatas;
    [SerializeField] Transform spa_partParent;
    /// <summary>
    /// The last level-and-part code applied; it starts at 0, so the first build with a nonzero code
    /// applies it.
    /// </summary>
    int m_lastModelData;
    MissionTemplate curMissionConfig;
    public int MachineCount
    {
        get
        {
            return m_machines != null ? m_machines.Count : 0;
        }
    }

    void Start()
    {
    }

    internal void Init(GameMap gameMap, int roomId)
    {
        m_gameMap = gameMap;
        RoomId = roomId;
        IsSpaRoom = roomId == 5;
        m_machines = new List<Machine>();

        gameObject.SetActiveOptimize(IsRoomOpen());
        if (IsRoomOpen())
        {
            CreateMachines();
            FlushPeoples();
        }
    }

    internal void FlushRoom(bool isForce = false)
    {
        // Only the room the player is currently in is refreshed, and it is made visible here even
        // if Init hid it.
        if (BaseSingleton<UserDataManager>.instance.CurRoomId == RoomId)
        {
            gameObject.SetActiveOptimize(true);
            CreateMachines(isForce);
        }
    }

    internal void FlushPeoples()
    {
        if (m_machines != null && m_machines.Count > 0)
        {
            for (int i = 0; i < m_machines.Count; i++)
            {
                m_machines[i].FlushPeople();
            }
        }
    }
    public bool IsRoomOpen()
    {
        // Room ids index RoomDatas from 1: room 3 opens once there are three entries, and
        // RoomDatas[RoomId - 1] holds its data.
        return BaseSingleton<UserDataManager>.instance.RoomDatas.Count >= RoomId;
    }
    void OnDestroy()
    {

    }
    private void CreateMachines(bool isForce = false)
    {
        // 优先创建没有的售卖机
        for (int i = 0; i < BaseSingleton<UserDataManager>.instance.RoomDatas[RoomId - 1].main_carrierNum_lv; i++)
        {
            // Only indices past the existing children are built: carrier level 4 with 2 machines
            // present creates indices 2 and 3.
            if (i >= m_machinesParent.childCount)
            {
                CreateMachineByIndex(i);
            }
        }
        // 刷新售卖机的部件 购物部分
        FlushMachinePart(isForce);
    }

    private void CreateMachineByIndex(int i)
    {
        // Room 3 reads carrier template 3001 and loads the prefabs named by its model plus 01 and
        // _Root.
        CarrierTemplate carrier = CarrierTemplate.Tem((1000 * RoomId + 1).ToString());   // 因为DesingTable的carrier初始值都是0级，所以 +1 一下，模型等级必须+1
        string carrierModelName = carrier.model;

        var go1 = Instantiate(Resources.Load<GameObject>(string.Format("Prefabs/{0}01", carrierModelName)));

        if (go1 != null)
        {
            var mac = Instantiate(Resources.Load<GameObject>(string.Format("Prefabs/{0}_Root", carrierModelName)));
            if (mac == null)
            {
                return;
            }
            mac.transform.SetParent(m_machinesParent);
            Vector3 posData, rotateData;
            GetPosInfo(i, out posData, out rotateData);
            mac.transform.localPosition = posData;
            mac.transform.localEulerAngles = rotateData;
            Machine m = mac.GetComponent<Machine>();

            // The model goes in before Init, so Init can find the Model child's first child and
            // its vfx object.
            m.ChangeModel(go1, Vector3.zero, Vector3.zero);
            m.Init(this);
            m.FlushPeople();
            m_machines.Add(m);
        }
        else
        {
            Debug.Log("不对劲");
        }
    }
    private void FlushMachinePart(bool isForce = false)
    {
        if (m_machinesParent != null && m_machinesParent.childCount > 0)
        {
            int modelData = BaseSingleton<UserDataManager>.instance.GetRoomModel_CarrierLevelTemplate(BaseSingleton<UserDataManager>.instance.RoomDatas[RoomId - 1].main_price_lv, RoomId);
            // An unchanged code skips the rebuild unless isForce is set.
            if (modelData == m_lastModelData && !isForce)
            {
                return;
            }
            m_lastModelData = modelData;
            // The code splits into level and parts: 305 gives level 3, which loads the prefab
            // named by the model plus 03, and 5 visible parts.
            int levelLayer = modelData / 100;
            int partLayer = modelData % 100;

            for (int i = 0; i < m_machinesParent.childCount; i++)
            {
                var macTrans = m_machinesParent.GetChild(i);
                Transform modelTrans = macTrans.Find("Model");
                if (modelTrans.childCount > 0)
                {
                    DestroyImmediate(modelTrans.GetChild(0).gameObject);
                }
                // 等级段
                var carrier = CarrierTemplate.Tem((1000 * RoomId + 1).ToString());  // 因为DesingTable的carrier初始值都是0级，所以 +1 一下，模型等级必须+1
                string carrierModelName = carrier.model;

                GameObject levelModel = GameObject.Instantiate(Resources.Load<GameObject>(string.Format("Prefabs/{0}0{1}", carrierModelName, levelLayer)));
                levelModel.transform.SetParent(modelTrans);
                levelModel.transform.localPosition = Vector3.zero;
                levelModel.transform.localEulerAngles = Vector3.zero;

                // 部件显示
                if (IsSpaRoom)
                {
                    // Spa parts live once under spa_partParent, so each pass of the machine loop
                    // sets the same 13 parts.
                    for (int partIndex = 1; partIndex <= 13; partIndex++)
                    {
                        spa_partParent.Find("part0" + partIndex).gameObject.SetActiveOptimize(partIndex <= partLayer);
                    }
                }
                else
                {
                    Transform storeTrans = modelTrans.GetChild(0);
                    for (int partIndex = 1; partIndex <= 5; partIndex++)
                    {
                        storeTrans.Find("part0" + partIndex).gameObject.SetActiveOptimize(partIndex <= partLayer);
                    }
                }
            }
        }
    }
    private void GetPosInfo(int index, out Vector3 pos, out Vector3 rotate)
    {
        // Position i comes from the i-th child of the first entry in missionPosDatas.
        Transform parent = missionPosDatas[0].transform;
        Transform child = parent.GetChild(index); // 位置

        pos = child.localPosition;
        rotate = child.localEulerAngles;
    }
    /// <summary>
    /// 检查该房间有没有空位售商品
    /// </summary>
    public bool CheckRoom_IsNotFull(out Machine machine)
    {
        machine = FindFreeMachine();
        if (machine == null)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 找出这新刷新的售卖机 里面没有人的
    /// </summary>
    /// <returns></returns>
    Machine FindFreeMachine()
    {
        // The first non-busy machine in creation order is returned; the result is null when all
        // machines are busy or none exist.
        if (m_machines != null && m_machines.Count > 0)
        {
            for (int i = 0; i < m_machines.Count; i++)
            {
                Machine m = m_machines[i];
                if (m.IsBusy)
                {
                    continue;
                }
                return m;
            }
        }

        return null;
    }
    public void ClickToSpeedUp()
    {
        foreach (Machine mac in m_machines)
        {
            mac.ClickToSpeedUp();
        }
    }
}
