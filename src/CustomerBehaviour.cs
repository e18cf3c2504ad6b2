/*
 * Drives one Customer through four states, built once and swapped by CustomerBehaviour.
 * LineUpToDoor walks to a slot at the entrance, and the head of the line asks Entrance for a pay
 * point. LineUpToPay runs to a pay slot, waits out a timer, pays, and then asks Entrance for a
 * room. PlayInRoom follows a path and plays the machine for a timed spell. LeaveTheRoom follows
 * the exit path and returns the object to the pool. Movement steps each axis toward a destination
 * at the owner's Speed.
 */
using System.Collections.Generic;
using UnityEngine;



public class CustomerBehaviour
{
    private readonly Customer m_owner;
    private IBehaviour m_curBehaviour;

    /// <summary>
    /// The four state objects persist across pool reuse. Initialize only resets which one is
    /// current.
    /// </summary>
    public CustomerBehaviour(Customer owner)
    {
        this.m_owner = owner;
        this.m_behaviour_lineUpToDoor = new LineUpToDoor(m_owner);
        this.m_behaviour_lineUpToPay = new LineUpToPay(m_owner);
        this.m_behaviour_playInRoom = new PlayInRoom(m_owner);
        this.m_behaviour_leaveTheRoom = new LeaveTheRoom(m_owner);
        Initialize();
    }

    /// <summary>
    /// Per-state data is reset elsewhere: the pay timer in SetTarget, and the play timer in
    /// PlayInRoom's delayed callback.
    /// </summary>
    public void Initialize()
    {
        m_curBehaviour = m_behaviour_lineUpToDoor;
    }

    public void Behave()
    {
        m_curBehaviour.Behave();
    }

    #region Hold
    private readonly LineUpToDoor m_behaviour_lineUpToDoor;
    private readonly LineUpToPay m_behaviour_lineUpToPay;
    private readonly PlayInRoom m_behaviour_playInRoom;
    private readonly LeaveTheRoom m_behaviour_leaveTheRoom;
    #endregion

    public void EnterToPay(PayRoomPoint target)
    {
        // The target is set before the switch, so the first Behave in this state sees the new pay
        // point and a zeroed timer.
        m_behaviour_lineUpToPay.SetTarget(target);
        m_curBehaviour = m_behaviour_lineUpToPay;
    }

    public void EnterRoom(List<Vector3> pathNodes)
    {
        m_behaviour_playInRoom.SetPathNodes(pathNodes);
        m_curBehaviour = m_behaviour_playInRoom;
    }

    public void LeaveRoom(List<Vector3> pathNodes)
    {
        m_behaviour_leaveTheRoom.SetPathNodes(pathNodes);
        m_curBehaviour = m_behaviour_leaveTheRoom;
    }
}

public class LeaveTheRoom : BehaviourWithMovement
{
    public LeaveTheRoom(Customer owner) : base(owner)
    {
    }

    /// <summary>
    /// On reaching the end of the exit path the visitor idles and goes back to the pool.
    /// </summary>
    protected override void ArriveIn()
    {
        m_owner.SetAnimatorController(AnimatorControllerType.Idle);
        ObjectPool.GetInstance().RecycleObj(m_owner.gameObject);
    }

    protected override void PlayMovingActionType()
    {
        m_owner.SetAnimatorController(AnimatorControllerType.walk);
    }
}

public class LineUpToDoor : IBehaviour
{
    private readonly Customer m_owner;
    protected readonly Movement m_movement;

    public LineUpToDoor(Customer owner)
    {
        m_owner = owner;
        this.m_movement = new Movement(owner);
    }

    public void Behave()
    {
        LineUp();
    }

    /// <summary>
    /// MoveTowards lands exactly on the slot, so the equality test passes once the visitor has
    /// arrived. The slot shifts whenever Entrance's gone count grows.
    /// </summary>
    public void LineUp()
    {
        Vector3 _curPos = m_owner.transform.position;
        Vector3 _targetPos = m_owner.Entrance.GetTargetPos(m_owner.EntranceLineId);
        if (_curPos == _targetPos)
        {
            m_owner.SetAnimatorController(AnimatorControllerType.Idle);
            // Only the head of the line asks for a pay point. If none is free, Entrance leaves the
            // queue as it is and this repeats next frame.
            if (m_owner.Entrance.IsQueueTop(m_owner.EntranceLineId))
            {
                m_owner.Entrance.EnterToPay();
            }
            //  进入“队列前端寻找支付点”
        }
        else
        {
            // The visitor moves along x first, keeping its z, then along z. For example, from
            // (3,0,-4) to (0,0,0) it goes to x=0 at z=-4, then runs up z.
            if (_targetPos.x != _curPos.x)
            {
                _targetPos = new Vector3(_targetPos.x, _targetPos.y, _curPos.z);
            }
            m_owner.SetAnimatorController(AnimatorControllerType.walk);
            m_movement.Destination = _targetPos.Math_Vector3toVector2xz();
            m_movement.Move();
        }
    }
}
public class LineUpToPay : IBehaviour
{
    private readonly Customer m_owner;
    protected readonly Movement m_movement;
    private PayRoomPoint m_target;
    private float m_curLoadingTime;
    private bool m_isShownCompleteEffect;
    /// <summary>
    /// Compared against the sum of Time.deltaTime while at the head of the pay line.
    /// </summary>
    private float m_loadingTime = 10;

    public LineUpToPay(Customer owner)
    {
        m_owner = owner;
        this.m_movement = new Movement(owner);
        m_curLoadingTime = 0;
    }

    public void Behave()
    {
        LineUp();
    }

    internal void SetTarget(PayRoomPoint target)
    {
        this.m_target = target;
        m_curLoadingTime = 0;
        m_isShownCompleteEffect = false;
    }

    public void LineUp()
    {
        Vector3 _curPos = m_owner.transform.position;
        Vector3 _targetPos = m_target.GetTargetPos(m_owner.PayPointLineId);

        // Only x and z are compared, so height differences do not block arrival.
        if (_curPos.Math_Vector3toVector2xz() == _targetPos.Math_Vector3toVector2xz())
        {
            m_owner.SetAnimatorController(AnimatorControllerType.Idle);
            if (m_target.IsQueueTop(m_owner.PayPointLineId))
            {
                // The timer is still 0 only on the first frame at the head, so the HUD timer and
                // the pay point animation start once.
                if (m_curLoadingTime == 0)
                {
                    EventMgr.Notify<Transform, float>(GameEvent.ShowTimeer, m_target.HudPos, m_loadingTime);
                    m_target.PlayAnimation(true);
                }
                m_curLoadingTime += Time.deltaTime;
                if (m_curLoadingTime >= m_loadingTime)
                {
                    // The flag limits payment to once. Entrance.EnterRoom is still called every
                    // later frame until another state takes over, and each call moves Entrance on
                    // to the next room.
                    if (!m_isShownCompleteEffect)
                    {
                        m_isShownCompleteEffect = true;
                        m_owner.PayComplete(m_target);
                        m_target.PlayAnimation(false);
                    }
                    m_owner.Entrance.EnterRoom(m_target);
                }
            }
        }
        else
        {
            // This is the reverse of the door queue: z first, keeping x. For example, from (2,0,5)
            // to (0,0,1) the visitor goes to z=1 at x=2, then along x.
            if (_targetPos.z != _curPos.z)
            {
                _targetPos = new Vector3(_curPos.x, _targetPos.y, _targetPos.z);
            }
            m_owner.SetAnimatorController(AnimatorControllerType.Run);
            m_movement.Destination = _targetPos.Math_Vector3toVector2xz();
            m_movement.Move();
        }
    }
}

public class Movement
{
    private readonly Customer m_owner;

    public Movement(Customer owner)
    {
        this.m_owner = owner;
    }

    public Vector3 Destination { get; set; }

    /// <summary>
    /// Each axis moves independently by up to Speed * deltaTime. A diagonal move can therefore
    /// cover more ground per frame; for example, Speed 2 and dt 0.5 gives 1 on each axis. The
    /// visitor then faces the destination at its own height so it stays upright.
    /// </summary>
    public void Move()
    {
        Vector3 _curPos = m_owner.transform.position;
        _curPos.x = Mathf.MoveTowards(_curPos.x, Destination.x, m_owner.Speed * Time.deltaTime);
        _curPos.y = Mathf.MoveTowards(_curPos.y, Destination.y, m_owner.Speed * Time.deltaTime);
        _curPos.z = Mathf.MoveTowards(_curPos.z, Destination.z, m_owner.Speed * Time.deltaTime);
        m_owner.transform.position = _curPos;
        m_owner.transform.LookAt(new Vector3(Destination.x, m_owner.transform.position.y, Destination.z));
    }
}

public class PlayInRoom : BehaviourWithMovement
{
    public PlayInRoom(Customer owner) : base(owner)
    {
    }

    protected override void ArriveIn()
    {
        PlayGame();
    }

    protected override void PlayMovingActionType()
    {
        m_owner.SetAnimatorController(AnimatorControllerType.Run);
    }

    /// <summary>
    /// The visitor snaps to the machine's customPos on every call. The timer grows by one frame per
    /// call, so play time advances only while ArriveIn keeps being called. A timer of 0 marks the
    /// first call, which reads FinalSpeedTime and shows the HUD timer.
    /// </summary>
    private void PlayGame()
    {
        m_owner.SetAnimatorController(AnimatorControllerType.Play);
        m_owner.TargetMachine.PlayAnimation(true);
        m_owner.transform.position = m_owner.TargetMachine.Model.GetChild(0).Find("customPos").position;
        m_owner.transform.eulerAngles = m_owner.TargetMachine.Model.GetChild(0).Find("customPos").eulerAngles;

        if (curTime == 0)
        {
            m_needPlayTime = BaseSingleton<UserDataManager>.instance.FinalSpeedTime;
            EventMgr.Notify<Transform, float>(GameEvent.ShowTimeer, m_owner.TargetMachine.HudScheduleTrs, m_needPlayTime);
        }

        curTime += Time.deltaTime;
        if (curTime >= m_needPlayTime)
        {
            PlayGameCallback();
        }
    }

    private void PlayGameCallback()
    {
        m_owner.PlayComplete();
        // Room 5 visitors go to its shared enter point and leave almost at once; other rooms use
        // the machine's enterPos and wait 1.5.
        m_owner.transform.position = m_owner.RoomId == 5 ? m_owner.WayPointManager.Room5EnterPoint.transform.position : m_owner.TargetMachine.Model.GetChild(0).Find("enterPos").position;
        m_owner.SetAnimatorController(AnimatorControllerType.Win);
        // Pausing Behave stops further PlayGame calls, so PlayComplete is not repeated while
        // waiting for the delay.
        m_owner.NoBehaviour();
        Timer.DelayCallBack(m_owner.RoomId == 5 ? 0.01f : 1.5f, (x) =>
        {
            // The exit path starts from the position at callback time. LeaveRoom switches state
            // and clears the pause; then the timer is reset for the next use.
            var pathNodes = m_owner.WayPointManager.GetWay_Room2End(m_owner, m_owner.RoomId);
            m_owner.LeaveRoom(pathNodes);

            curTime = 0;
        });
    }

    float curTime = 0;
    float m_needPlayTime;
}
