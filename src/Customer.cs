/*
 * Runs one pooled visitor from queue to exit. Entrance calls LineUp on spawn, which sets up a
 * CustomerBehaviour state machine; Update then calls its Behave every frame unless NoBehaviour has
 * paused it. EnterToPay, EnterRoom and LeaveRoom each switch that machine to its next state.
 * PayComplete and PlayComplete pay coins and send income and guide events. SetAnimatorController
 * records the current animation state, which both Update and the Speed property read. A timer
 * keyed by the entrance line id runs from spawn until the visitor enters a room.
 */
using System.Collections.Generic;
using UnityEngine;


public class Customer : MonoBehaviour
{
    public string Id { get; set; }
    /// <summary>
    /// Sequence number taken from Entrance's create counter at spawn. Entrance subtracts its gone
    /// count from it to get the place in line, and timer names are built from it.
    /// </summary>
    public int EntranceLineId;
    public int PayPointLineId;
    public Entrance Entrance;
    public Machine TargetMachine;
    /// <summary>
    /// The walk/run flag is set by SetAnimatorController. Movement multiplies this value by
    /// Time.deltaTime to get each frame's step.
    /// </summary>
    public float Speed => (m_isWalkNotRun ? WalkSpeed : RunSpeed) * 1;

    public WayPointManager WayPointManager;

    private bool m_isWalkNotRun = true;

    float WalkSpeed = 2;
    float RunSpeed = 2;

    /// <summary>
    /// When true, Update skips Behave. NoBehaviour sets it; LineUp, EnterRoom and LeaveRoom clear
    /// it.
    /// </summary>
    private bool m_behaviourStop = false;

    /// <summary>
    /// Returns an empty string until a machine has been assigned by EnterRoom.
    /// </summary>
    public string AnimName => TargetMachine != null ? TargetMachine.AnimName : string.Empty;

    private PayRoomPoint m_payRoomPoint;
    private CustomerBehaviour m_customerBehaviour;

    private AnimatorControllerType m_curAnimatorControllerType;

    /// <summary>
    /// Set by EnterRoom. PlayComplete reads income for this room, and PlayInRoom picks its exit
    /// point and delay from it.
    /// </summary>
    public int RoomId;

    [SerializeField]
    private Animator m_animator;

    #region Interface
    /// <summary>
    /// Runs on every spawn, including reuse of a pooled object. The behaviour object is created
    /// only once, and Initialize puts a reused visitor back into door queueing.
    /// </summary>
    public void LineUp(string id, Entrance entrance, int entranceLineId, WayPointManager wayPointManager)
    {
        this.Id = id;
        this.WayPointManager = wayPointManager;
        if (m_customerBehaviour == null)
        {
            m_customerBehaviour = new CustomerBehaviour(this);
        }
        this.Entrance = entrance;
        gameObject.SetActive(true);
        EntranceLineId = entranceLineId;
        m_customerBehaviour.Initialize();
        m_behaviourStop = false;
        // The timer name depends on EntranceLineId. EnterRoom and OnDestroy remove it by
        // rebuilding the same name, so the id must not change in between.
        Timer.AddTimer(18, false , 1, "angry" + EntranceLineId, (o) =>
        {
        });
    }

    /// <summary>
    /// Income for RoomId is shown at the machine's HUD and added as coins, and the gone-visitor
    /// total goes up. Guide step 4 is marked done once; its event is sent only when the guide is
    /// open.
    /// </summary>
    public void PlayComplete()
    {
        float value = BaseSingleton<CardManager>.instance.GetTotalIncome(RoomId);
        EventMgr.Notify<Transform, float>(GameEvent.ShowIncomeInfo, TargetMachine.HudScheduleTrs, value);

        BaseSingleton<CoinManager>.instance.AddCoin(value);
        BaseSingleton<UserDataManager>.instance.GoneCustomerCount++;
        TargetMachine.PlayAnimation(false);
        Entrance.ShowMoneyEffect(this);

        if (!BaseSingleton<UserDataManager>.instance.IsOkGuideStep4)
        {
            BaseSingleton<UserDataManager>.instance.IsOkGuideStep4 = true;
            if (BaseSingleton<UserDataManager>.instance.IsOpenGuide)
            {
                EventMgr.Notify<int>(GameEvent.GuideEvent, 4);
            }
        }
        Debug.Log("PlayComplete");
    }

    public void PayComplete(PayRoomPoint prp)
    {
        // Income here is always read for room 1, not RoomId.
        float value = BaseSingleton<CardManager>.instance.GetTotalIncome(1);
        EventMgr.Notify<Transform, float>(GameEvent.ShowIncomeInfo, prp.HudPos, value);

        BaseSingleton<CoinManager>.instance.AddCoin(value);
        Entrance.ShowMoneyEffect(this);
        // Unlike PlayComplete, this sends the step 3 event without setting the step flag.
        if (!BaseSingleton<UserDataManager>.instance.IsOkGuideStep3 && BaseSingleton<UserDataManager>.instance.IsOpenGuide)
        {
            EventMgr.Notify<int>(GameEvent.GuideEvent, 3);
        }
        Debug.Log("PayComplete");
    }

    /// <summary>
    /// The pay point must be stored before EnterRoom runs, because GetWay_Pay2Room builds the room
    /// path starting from it.
    /// </summary>
    public void EnterToPay(PayRoomPoint target, int payPointLineId)
    {
        this.m_payRoomPoint = target;
        this.PayPointLineId = payPointLineId;
        target.Register(this);
        m_customerBehaviour.EnterToPay(target);
    }

    public void EnterRoom(int roomId, Machine targetMachine, bool isReverse)
    {
        RoomId = roomId;
        TargetMachine = targetMachine;
        targetMachine.EnterCustomer(this);
        var pathNodes = WayPointManager.GetWay_Pay2Room(m_payRoomPoint, roomId, targetMachine, isReverse);
        m_customerBehaviour.EnterRoom(pathNodes);
        m_behaviourStop = false;
        // Entering a room ends the timer started in LineUp.
        Timer.DestroyTimer("angry" + EntranceLineId);
    }

    public void LeaveRoom(List<Vector3> pathNodes)
    {
        // The machine is freed before the walk out starts, so a new visitor can take it at once.
        TargetMachine.LeaveCustomer();
        m_customerBehaviour.LeaveRoom(pathNodes);
        m_behaviourStop = false;
    }

    public void NoBehaviour()
    {
        m_behaviourStop = true;
    }

    /// <summary>
    /// PlayComplete runs after the object has gone back to the pool. It still uses TargetMachine
    /// and RoomId as EnterRoom left them.
    /// </summary>
    public void LeaveRoomImmediately()
    {
        TargetMachine.LeaveCustomer();
        ObjectPool.GetInstance().RecycleObj(gameObject);
        PlayComplete();
    }

    #endregion
    public void SetAnimatorController(AnimatorControllerType type)
    {
        // Behaviours call this every frame. The early return means Animator.Play is reached only
        // when the state actually changes.
        if (type == this.m_curAnimatorControllerType) { return; }
        this.m_curAnimatorControllerType = type;
        switch (type)
        {
            case AnimatorControllerType.Idle:
                m_animator.speed = 1f;
                m_animator.Play("idle");
                break;
            // walk and Run play the same clip and differ only in the flag that Speed reads.
            case AnimatorControllerType.walk:
                m_animator.speed = 1f;
                m_animator.Play("run");
                m_isWalkNotRun = true;
                break;
            case AnimatorControllerType.Run:
                m_animator.speed = 1f;
                m_animator.Play("run");
                m_isWalkNotRun = false;
                break;
            // The speed for this clip is set in Update from AnimationTimeOnce.
            case AnimatorControllerType.Play:
                m_animator.Play(TargetMachine.customer_AnimName);
                break;
            case AnimatorControllerType.Win:
                m_animator.speed = 1f;
                m_animator.Play("sidle");
                break;
            default:
                m_animator.Play("run");
                break;
        }
    }

    public void FromBeginningIfPlay()
    {
        if (m_curAnimatorControllerType == AnimatorControllerType.Play)
        {
            // Normalized time 0 on layer 0 restarts the machine clip from its first frame.
            m_animator.Play(TargetMachine.customer_AnimName, 0, 0f);
        }
    }


    static TimerCallBack dz;
    /// <summary>
    /// The emoji child is made once from the prefab and placed 1.608 above the visitor's origin.
    /// Each call hides all three icons, shows the chosen one, and sets a timer that hides them
    /// again. OnDestroy removes that timer by the same name.
    /// </summary>
    public void SetEmoji(CustomerEmoji emoji)
    {
        var emojiTrs = this.transform.Find("Customer_Emoji");
        if (emojiTrs == null)
        {
            var go = Resources.Load<GameObject>("Prefabs/Customer_Emoji");
            go = Instantiate(go);
            go.name = "Customer_Emoji";
            emojiTrs = go.transform;
            emojiTrs.SetParent(this.transform);
            emojiTrs.localPosition = new Vector3(0, 1.608f, 0);
        }
        ResetEmoji(emojiTrs);
        switch (emoji)
        {
            case CustomerEmoji.happy:
                emojiTrs.Find("happy").gameObject.SetActiveOptimize(true);
                break;
            case CustomerEmoji.angry:
                emojiTrs.Find("angry").gameObject.SetActiveOptimize(true);
                break;
            case CustomerEmoji.gift:
                emojiTrs.Find("gift").gameObject.SetActiveOptimize(true);
                break;
            default:
                break;
        }
        Timer.AddTimer(3, false, 1, "emoji" + EntranceLineId, (o) =>
        {
            ResetEmoji(emojiTrs);
        });
    }

    /// <summary>
    /// Hides by child index while SetEmoji shows by name, so the prefab needs at least three
    /// children and these three icons.
    /// </summary>
    void ResetEmoji(Transform emojiTrs)
    {
        if (emojiTrs != null)
        {
            emojiTrs.GetChild(0).gameObject.SetActiveOptimize(false);
            emojiTrs.GetChild(1).gameObject.SetActiveOptimize(false);
            emojiTrs.GetChild(2).gameObject.SetActiveOptimize(false);
        }
    }

    private void OnDestroy()
    {
        Timer.DestroyTimer("emoji" + EntranceLineId);
        Timer.DestroyTimer("angry" + EntranceLineId);
    }

    /// <summary>
    /// Behave moves the visitor first, then the animation speed is set. In Play state the speed is
    /// 2 / AnimationTimeOnce; for example, 4 gives 0.5. Every other state runs at 1.
    /// </summary>
    void Update()
    {
        if (!m_behaviourStop)
        {
            m_customerBehaviour.Behave();
        }

        if (m_curAnimatorControllerType == AnimatorControllerType.Play)
        {
            var time = BaseSingleton<UserDataManager>.instance.AnimationTimeOnce;
            this.m_animator.speed = 2 / time;
        }
        else
        {
            this.m_animator.speed = 1;
        }
    }
    /// <summary>
    /// Runs after every Update, so during the guide the camera aims at where the visitor with line
    /// id 0 has moved this frame.
    /// </summary>
    private void LateUpdate()
    {
        if (BaseSingleton<UserDataManager>.instance.IsFollowCameraInGuide && EntranceLineId == 0)
        {
            Camera.main.transform.LookAt(this.transform);
        }
    }
}
