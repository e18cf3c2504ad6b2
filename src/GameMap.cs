/*
 * Sets up the map and runs its per-frame logic. Init reads the Lannes interval and initialises the
 * entrance and the rooms. It also registers event handlers, which OnDestroy removes again. Room
 * and people refreshes fan out to every MachineRoom, and skill events toggle two effect objects.
 * Update counts down the visitor buff and advances the Lannes timer that shows the pig bank. It
 * also turns a tap on the scene into a coin payout or the skill panel, depending on which raycast
 * mask is hit.
 */
using UnityEngine;
using QFramework;

public class GameMap : MonoBehaviour
{
    [SerializeField] Entrance m_entrance;
    [SerializeField] public MachineRoom[] machineRooms;
    [SerializeField] AroundEnvironment m_environment;
    [SerializeField] GameObject[] Missions;
    [SerializeField] Transform m_skill_2_VFX;
    [SerializeField] Transform m_skill_3_VFX;

    /// <summary>
    /// 手动点击啊朗 计时
    /// </summary>
    float m_beverageTime;

    /// <summary>
    /// Seconds the pig bank must wait before it shows and can be tapped; 180 holds only until Init
    /// replaces it with lannes_time_min.
    /// </summary>
    float m_timeOnce = 180f;

    public void Init()
    {
        m_timeOnce = GlobalTemplate.Tem("lannes_time_min").goobal_num;
        m_entrance.Init(this);
        for (int i = 0; i < machineRooms.Length; i++)
        {
            // Room ids start at 2, so machineRooms[0] gets id 2 and reads RoomDatas[1] inside
            // MachineRoom.
            machineRooms[i].Init(this, i + 2);
        }

        EventMgr.Register<bool>(EventStringDefine.FlushRoom, FlushRooms);
        EventMgr.Register(EventStringDefine.FlushPeoples, FlushPeoples);
        EventMgr.Register(EventStringDefine.LannesBegin, OnBeginPigBank);

        m_beverageTime = 0f;

        EventMgr.Register<int, float>(EventStringDefine.UsedBonusSkill, OnUseSkill);
        EventMgr.Register<int>(EventStringDefine.SkillEnd, OnUseSkillEnd);
    }

    private void OnUseSkill(int skillId, float duration)
    {
        // Only skill ids 2 and 3 have effects; other ids do nothing, and an unassigned effect
        // reference is skipped.
        if (skillId == 2 && m_skill_2_VFX.IsNotNull())
        {
            m_skill_2_VFX.gameObject.SetActiveOptimize(true);
        }

        if (skillId == 3 && m_skill_3_VFX.IsNotNull())
        {
            m_skill_3_VFX.gameObject.SetActiveOptimize(true);
        }
    }
    private void OnUseSkillEnd(int skillId)
    {
        if (skillId == 2 && m_skill_2_VFX.IsNotNull())
        {
            m_skill_2_VFX.gameObject.SetActiveOptimize(false);
        }

        if (skillId == 3 && m_skill_3_VFX.IsNotNull())
        {
            m_skill_3_VFX.gameObject.SetActiveOptimize(false);
        }
    }

    /// <summary>
    /// 开始生成 啊朗
    /// </summary>
    private void OnBeginPigBank()
    {
        // Passes the pig bank's transform and interval to the AddAnnals listener and hides the
        // bank; m_beverageTime is not reset here.
        if (BaseSingleton<UserDataManager>.instance.IsOpenLannes)
        {
            EventMgr.Notify(EventStringDefine.AddAnnals, m_environment.PigBank.transform, m_timeOnce);
            m_environment.PigBank.gameObject.SetActiveOptimize(false);
        }
    }

    private void OnDestroy()
    {
        EventMgr.Unregister<bool>(EventStringDefine.FlushRoom, FlushRooms);
        EventMgr.Unregister(EventStringDefine.LannesBegin, OnBeginPigBank);
        EventMgr.Unregister(EventStringDefine.FlushPeoples, FlushPeoples);
        EventMgr.Unregister<int, float>(EventStringDefine.UsedBonusSkill, OnUseSkill);
        EventMgr.Unregister<int>(EventStringDefine.SkillEnd, OnUseSkillEnd);
    }
    private void FlushRooms(bool isForce = false)
    {
        for (int i = 0; i < machineRooms.Length; i++)
        {
            machineRooms[i].FlushRoom(isForce);
        }
    }
    private void FlushPeoples()
    {
        for (int i = 0; i < machineRooms.Length; i++)
        {
            machineRooms[i].FlushPeoples();
        }
    }

    private void Update()
    {
        if (BaseSingleton<UserDataManager>.instance.VisitorBuffTime > 0)
        {
            // Example: 0.5 left and a frame step of 0.6 give -0.1, so the buff ends, VisitorRateId
            // drops to 0 and the time is clamped to 0.
            BaseSingleton<UserDataManager>.instance.VisitorBuffTime -= Time.deltaTime;
            if (BaseSingleton<UserDataManager>.instance.VisitorBuffTime <= 0)
            {
                BaseSingleton<UserDataManager>.instance.VisitorRateId = 0;
                BaseSingleton<UserDataManager>.instance.VisitorBuffTime = 0;
            }
        }


        //更新啊朗 时间
        if (BaseSingleton<UserDataManager>.instance.IsOpenLannes)
        {
            // The timer keeps running past m_timeOnce until a tap pays out, so the bank stays
            // visible and the payout keeps growing.
            m_beverageTime += Time.deltaTime;
            m_environment.PigBank.gameObject.SetActive(m_beverageTime >= m_timeOnce);
        }



        if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began))
        {

            if (UGUITool.IsHitUI())
            {
                return;
            }
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Both raycasts are tested on the same tap, so one tap can collect the pig bank and
            // also open the skill panel if both masks are hit.
            if (Physics.Raycast(r, 100, 2048) && m_beverageTime >= m_timeOnce)
            {
                EventMgr.Notify(EventStringDefine.MagicTavernPoint, 1, 0);
                // Payout and timer reset run in the completion callback after the 0.2 second
                // shrink, so they use m_beverageTime as it stands at that moment.
                AnimSystem.Scale(m_environment.PigBank.gameObject, null, Vector3.one * 0.8f, 0.2f, InterpType.Default, false, RepeatType.Once, -1, 0, delegate (object[] data)
                {
                    m_environment.PigBank.gameObject.SetActiveOptimize(false);
                    m_environment.PigBank.transform.localScale = Vector3.one;
                    EventMgr.Notify(EventStringDefine.AddAnnals, m_environment.PigBank.transform, m_timeOnce * 1f);
                    // Income per interval times elapsed time, floored: income 600, interval 180
                    // and 200 seconds elapsed give 600 / 180 * 200 = 666.67, so 666 coins.
                    var coin = System.Math.Floor(BaseSingleton<UserDataManager>.instance.GetBeverageIncome() / GlobalTemplate.Tem("lannes_time_min").goobal_num * m_beverageTime);
                    EventMgr.Notify(EventStringDefine.FlyCoin, m_environment.PigBank.transform, (float)coin);

                    BaseSingleton<UserDataManager>.instance.TotalGetCoinWithPig += (float)coin;
                    BaseSingleton<CoinManager>.instance.AddCoin(new BigDecimal("" + (float)coin));

                    m_beverageTime = 0f;
                });
            }
            // This hit does not depend on the timer; it resets the rich man and opens the skill
            // panel for getCoin.
            if (Physics.Raycast(r, 100, 4096))
            {
                UIMgr.OpenPanel<UISkillPanel>(new UISkillPanelData { SkillType = SkillEnum.getCoin });
                m_environment.ResetRichMan();
            }
        }
    }
}

public class GameObjectRotate : MonoBehaviour
{
    public float RotateSpeed = 0.02f;
    void Start()
    {

    }
    void Update()
    {
        // Rotates RotateSpeed degrees about the world down axis on every Update call.
        transform.Rotate(Vector3.down * RotateSpeed, Space.World);
    }
}
