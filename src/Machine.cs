/*
 * Represents one station in a room. It tracks whether a customer occupies it, swaps its display
 * model and the worker model inside that, and plays the worker animation at a speed set by the
 * player's animation time. It relies on a child named Model whose first child holds a vfx object
 * and, optionally, a People parent. Init must run first, because FlushPeople reads the owning
 * room's id.
 */
using UnityEngine;
public class Machine : MonoBehaviour
{
    public float CoolDownTime { get; set; }
    public float CDTimeReduceOnce { get; set; }

    public string AnimName;
    public string customer_AnimName;
    MachineRoom m_machineRoom;
    /// <summary>
    /// Looked up by name on each access; every model and people operation goes through this child.
    /// </summary>
    public Transform Model { get { return transform.Find("Model"); } }
    public bool IsBusy
    {
        get
        {
            return m_isBusy;
        }
    }
    bool m_isBusy { get; set; }
    Customer m_curCustomer { get; set; }
    internal Transform HudScheduleTrs;
    /// <summary>
    /// Remembered so that FlushPeople can put a freshly loaded worker back into the same animation
    /// state.
    /// </summary>
    string m_lastAnimName = "idle"; // 当前人物动作  模型动作应该是"idle"

    public void Init(MachineRoom room)
    {
        m_isBusy = false;
        m_machineRoom = room;
        HudScheduleTrs = transform.Find("HudScheduleTrs");
        Transform childTrs = Model.GetChild(0);
        childTrs.Find("vfx").gameObject.SetActiveOptimize(false);
    }
    public void ClickToSpeedUp()
    {
        CoolDownTime -= CDTimeReduceOnce;
    }
    public void EnterCustomer(Customer cus)
    {
        m_isBusy = true;
        m_curCustomer = cus;
    }
    public void LeaveCustomer()
    {
        m_isBusy = false;
        m_curCustomer = null;
    }
    public void FlushPeople()
    {
        var childTrs = Model.GetChild(0);
        var peopleParent = childTrs.Find("People");
        if (peopleParent == null)
        {
            Debug.Log("木有");
            return;
        }

        // The worker card id comes from the room id; the model is swapped only when that card is
        // owned.
        string peopleId = BaseSingleton<CardManager>.instance.GetCardId_people_byRoomID(m_machineRoom.RoomId).ToString();

        if (BaseSingleton<CardManager>.instance.IsGet(peopleId))
        {
            // 避免动作数据不一样导致的BUG，先销毁原来模型，再加载该动作的模型
            DestroyImmediate(peopleParent.GetChild(0).gameObject);
            GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/" + FluidTemplate.Tem(peopleId).model_name)); // 获取模型
            if (go != null)
            {
                Transform goTrans = go.transform;
                goTrans.SetParent(peopleParent);
                goTrans.localEulerAngles = Vector3.zero;
                goTrans.localPosition = Vector3.zero;
                goTrans.localScale = Vector3.one;

                PlayAnimation(m_lastAnimName != "idle");
            }
        }

    }

    /// <summary>
    /// 播放动画，ture的话会播放对应的状态，false的话保持idle
    /// </summary>
    /// <param name="isOn"></param>
    internal void PlayAnimation(bool isOn = true)
    {
        Transform childTrs = Model.GetChild(0);

        childTrs.Find("vfx").gameObject.SetActiveOptimize(isOn);

        var peopleParent = childTrs.Find("People");
        if (peopleParent == null)
        {
            return;
        }
        Transform peopleTrans = peopleParent.GetChild(0);
        Animator am = peopleTrans.GetComponent<Animator>();
        float Anim_Interval = BaseSingleton<UserDataManager>.instance.AnimationTimeOnce;
        // Animation speed scales inversely with AnimationTimeOnce: a value of 4 gives 2 / 4 = 0.5,
        // half speed.
        am.speed = 2.0f / Anim_Interval;
        m_lastAnimName = isOn ? AnimName : "idle";
        am.Play(m_lastAnimName);
    }


    /// <summary>
    /// Moving the machine sends any current customer out at once.
    /// </summary>
    public void ResetPosWithCustomer(Vector3 pos)
    {
        transform.localPosition = pos;
        if (m_curCustomer != null)
        {
            m_curCustomer.LeaveRoomImmediately();
        }
    }
    /// <summary>
    /// Replaces the first Model child with go at the given local pose, then calls
    /// FromBeginningIfPlay on a seated customer.
    /// </summary>
    internal void ChangeModel(GameObject go, Vector3 pos, Vector3 rotate)
    {
        if (Model.childCount > 0)
        {
            DestroyImmediate(Model.GetChild(0).gameObject);
        }
        go.transform.SetParent(Model);
        go.transform.localPosition = pos;
        go.transform.localEulerAngles = rotate;

        if (m_curCustomer != null)
        {
            m_curCustomer.FromBeginningIfPlay();
        }
    }
}
