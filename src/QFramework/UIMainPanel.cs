/*
 * Runs the main game screen. It shows or hides the feature buttons according to guide progress,
 * opens other panels on click, and moves three skill buttons through a cycle of countdown,
 * appearance, use and recycling. InitSkill starts named timers whose callbacks call
 * CreateNewSkill. The events registered in OnOpen report that a skill started, ended or was
 * dropped, and their handlers call RecycleSkill, which hides the button and starts the next
 * countdown. For skills 2 and 3, the start event records a duration that Update drains into the
 * button's Schedule fill image. OnInit also starts a save of user data that reschedules itself,
 * and Update adds frame time to CumulativeTime.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace QFramework
{
    public class UIMainPanel : UIPanel
    {
        //各技能总数，包含解锁技能
        private const int Skill_TotalNum = 3;
        /// <summary>
        /// Remaining and total effect time for skill 2 (the paper button) and skill 3 (the cola
        /// button). A total of zero means no effect is counting down; Update checks this before
        /// touching the fill.
        /// </summary>
        private float m_skill2cd_cur = 0;
        private float m_skill3cd_cur = 0;
        private float m_skill2cd = 0;
        private float m_skill3cd = 0;

        public const string NAME = "UIMainPanel";

        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnManager;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnGrowUp;
        [UnityEngine.SerializeField]
        public RectTransform Skill;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnSkill3_paper;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextSkillTime_paper;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextSkillVFX_paper;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnSkill4_addPeople;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnSkill2_cola;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextSkillTime_cola;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TextSkillVFX_cola;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnSetting;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnTask;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnCard;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnWelfare;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnMoreGame;
        [UnityEngine.SerializeField]
        public RectTransform TaskFast;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TaskFast_des;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TaskFast_bonus;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TaskFast_gotNum;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button TaskFast_btn;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Image TaskFast_btnGrey;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Text TaskFast_btnName;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnEgg;
        [UnityEngine.SerializeField]
        public UnityEngine.UI.Button BtnOffLine;

        private UIMainPanelData mPrivateData = null;

        /// <summary>
        /// Delay passed to Timer.DelayCallBack between the periodic user-data saves. Each save
        /// schedules the next one with the same delay.
        /// </summary>
        private float saveDataTime = 10.0f;

        protected override void OnInit(IUIData uiData)
        {
            // The mData setter also stores the value in the base mUIData. A missing uiData, or one
            // of another type, falls back to a fresh empty data object.
            mData = uiData as UIMainPanelData ?? new UIMainPanelData();

            InitSkill();

            //定时保存暂存数据
            Timer.DelayCallBack(saveDataTime, (args) => { StillSaveDatas(); });
        }


        //暂存的数据做一次保存
        void StillSaveDatas()
        {
            // 面板关闭后保存链停止，重新打开的面板在 OnInit 里重新开始
            if (this == null) return;

            //暂存的数据做一次保存
            UserDataManager.instance.SaveUserData();

            //继续保存暂存数据
            Timer.DelayCallBack(saveDataTime, (args) => { StillSaveDatas(); });
        }

        protected override void OnOpen(IUIData uiData)
        {
            // OnClose removes every handler registered here.
            EventMgr.Register<bool>((int)MyEventType.FlushTaskRed, FlushTaskRed);
            EventMgr.Register<bool>((int)MyEventType.FlushCardRed, OnFlushCardRed);
            EventMgr.Register<int, float>((int)MyEventType.StartUseSkill, OnUseSkill);
            EventMgr.Register<int>((int)MyEventType.FinishUseSkill, OnUseSkillEnd);
            EventMgr.Register<int>((int)MyEventType.DoNotUseSkill, OnDoNotUseSkill);
            EventMgr.Register<int>((int)MyEventType.TriggerGuide, GuideTriggered);

            // The card red dot is reset to hidden on each open. It turns on again only when a
            // FlushCardRed event arrives.
            TaskManager.instance.CheckRed();
            BtnCard.transform.Find("Red").gameObject.SetActiveOptimize(false);

            // Runs on every open so the buttons match the current guide progress. GuideTriggered
            // runs it again if step 4 is reached while the panel is open.
            InitBtns();
        }

        /// <summary>
        /// All four buttons share one condition: each is visible exactly when IsOkGuideStep4 is
        /// true. The method only sets active state, so repeated calls leave the same result.
        /// </summary>
        private void InitBtns()
        {
            //新手引导中不显示功能按键
            BtnGrowUp.gameObject.SetActiveOptimize(UserDataManager.instance.IsOkGuideStep4);

            //新手引导中不显示功能按键
            BtnManager.gameObject.SetActiveOptimize(UserDataManager.instance.IsOkGuideStep4);

            //新手引导中不显示功能按键
            BtnWelfare.gameObject.SetActiveOptimize(UserDataManager.instance.IsOkGuideStep4);

            //新手引导中不显示离线收益
            BtnOffLine.gameObject.SetActiveOptimize(UserDataManager.instance.IsOkGuideStep4);
        }

        //刷新卡牌红点
        private void OnFlushCardRed(bool isRed)
        {
            // Expects a direct child named Red under the card button; OnOpen hides the same child.
            BtnCard.transform.Find("Red").gameObject.SetActiveOptimize(isRed);
        }

        private void FlushTaskRed(bool isRed)
        {
            // Expects a direct child named Red under the task button, toggled by FlushTaskRed
            // events.
            BtnTask.transform.Find("Red").gameObject.SetActiveOptimize(isRed);
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();

            // None of these click handlers changes this panel's own state; each one only opens
            // another panel.
            BtnGrowUp.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIGrowUpPanel>(new UIGrowUpPanelData() { RoomId = "1" });
            });

            BtnManager.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIGameCenterPanel>(UILevel.Common);
            });

            BtnOffLine.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIOfflineManager>(UILevel.Common);
            });

            BtnEgg.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIEggPanel>(UILevel.Common);
            });

            // The button-to-skill pairing does not follow the field names. The cola button opens
            // speedBuff_smallBell, the paper button opens gainBuff_cate, and the add-people button
            // opens addCustomer. OnDoNotUseSkill uses the same pairing to map SkillEnum values
            // back to panel ids.
            BtnSkill2_cola.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UISkillPanel>(new UISkillPanelData() { SkillType = SkillEnum.speedBuff_smallBell });
            });

            BtnSkill3_paper.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UISkillPanel>(new UISkillPanelData() { SkillType = SkillEnum.gainBuff_cate });
            });

            BtnSkill4_addPeople.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UISkillPanel>(new UISkillPanelData() { SkillType = SkillEnum.addCustomer });
            });

            BtnWelfare.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UIWelfarePanel>(UILevel.Common);
            });

            BtnSetting.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UISettingPanel>(UILevel.Common);
            });

            BtnCard.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UICardPanel>(UILevel.Common);
            });

            BtnTask.onClick.AddListener(() =>
            {
                UIMgr.OpenPanel<UITaskPanel>(UILevel.Common);
            });
        }
        /// <summary>
        /// Hides the three children of Skill, then starts one named countdown per skill. No button
        /// is visible until its countdown calls CreateNewSkill.
        /// </summary>
        void InitSkill()
        {
            //首先我们需要将子物体隐藏（理论上来说QF会帮助我们在Close时自动销毁，但是做个保险）
            Skill.GetChild(0).gameObject.SetActiveOptimize(false);
            Skill.GetChild(1).gameObject.SetActiveOptimize(false);
            Skill.GetChild(2).gameObject.SetActiveOptimize(false);

            //然后根据用户数据去生成按键
            //生成第一个
            {
                // The first countdowns read drainage_cd, investor_cd_first and cola_cd_first.
                // Later ones, started by RecycleSkill, read publicity_cd, investor_cd and cola_cd
                // instead. RecycleSkill and OnClose find these timers through the names SkillCD_1
                // to SkillCD_3.
                Timer.AddTimer(GlobalTemplate.Tem("drainage_cd").goobal_num, false, 1, "SkillCD_1",
                    (event_args) =>
                    {
                        //计时结束就生成技能
                        CreateNewSkill(1);
                    });
            }

            //生成第二个
            {
                Timer.AddTimer(GlobalTemplate.Tem("investor_cd_first").goobal_num, false, 1, "SkillCD_2",
                    (event_args) =>
                    {
                        //计时结束就生成技能
                        CreateNewSkill(2);
                    });
            }

            //生成第三个
            {
                Timer.AddTimer(GlobalTemplate.Tem("cola_cd_first").goobal_num, false, 1, "SkillCD_3",
                    (event_args) =>
                    {
                        //计时结束就生成技能
                        CreateNewSkill(3);
                    });
            }
        }


        //生成新技能
        void CreateNewSkill(int skillId)
        {
            // Panel skill ids map to buttons as 1 to BtnSkill4_addPeople, 2 to BtnSkill3_paper and
            // 3 to BtnSkill2_cola. skillId must be one of these; any other value leaves
            // newSkillObj null for the calls below.
            GameObject newSkillObj = null;
            // Each button that appears is moved to sibling index 2, the last of Skill's three
            // children, and RecycleSkill moves hidden ones to index 0. Visible buttons therefore
            // collect at the end in order of appearance. For example, if cola appears and then
            // paper, paper ends at index 2 and cola shifts to 1.
            switch (skillId)
            {
                case 1:
                    newSkillObj = BtnSkill4_addPeople.gameObject;
                    break;
                case 2:
                    newSkillObj = BtnSkill3_paper.gameObject;
                    //进度条置0
                    BtnSkill3_paper.transform.Find("Schedule").GetComponent<Image>().fillAmount = 0;
                    break;
                case 3:
                    newSkillObj = BtnSkill2_cola.gameObject;
                    //进度条置0
                    BtnSkill2_cola.transform.Find("Schedule").GetComponent<Image>().fillAmount = 0;
                    break;
            }
            //更新层级
            newSkillObj.transform.SetSiblingIndex(2);
            //二次确认有效性
            newSkillObj.SetActiveOptimize(true);
        }

        //技能回收
        void RecycleSkill(int skillId)
        {
            // Hides a skill button, moves it to index 0 and restarts its countdown with the repeat
            // cooldown key. For ids 2 and 3 it also empties the Schedule fill. Like
            // CreateNewSkill, it expects skillId to be 1, 2 or 3.
            UnityEngine.UI.Button updateBtn = null;
            switch (skillId)
            {
                case 1:
                    updateBtn = BtnSkill4_addPeople;
                    //重新计时
                    Timer.DestroyTimer("SkillCD_1");
                    // The timer under this name is destroyed just before, so only the fresh
                    // countdown remains under SkillCD_1 when it is re-added.
                    Timer.AddTimer(GlobalTemplate.Tem("publicity_cd").goobal_num, false, 1, "SkillCD_1",
                        (event_args) =>
                        {
                            //计时结束就生成技能
                            CreateNewSkill(1);
                        }
                    );
                    break;
                case 2:
                    updateBtn = BtnSkill3_paper;

                    //进度条置0
                    BtnSkill3_paper.transform.Find("Schedule").GetComponent<Image>().fillAmount = 0;

                    //重新计时
                    Timer.DestroyTimer("SkillCD_2");
                    // Repeat cooldown for skill 2 uses investor_cd, not the investor_cd_first
                    // value used in InitSkill.
                    Timer.AddTimer(GlobalTemplate.Tem("investor_cd").goobal_num, false, 1, "SkillCD_2",
                        (event_args) =>
                        {
                            //计时结束就生成技能
                            CreateNewSkill(2);
                        }
                    );
                    break;
                case 3:
                    updateBtn = BtnSkill2_cola;
                    //进度条置0
                    BtnSkill2_cola.transform.Find("Schedule").GetComponent<Image>().fillAmount = 0;

                    //重新计时
                    Timer.DestroyTimer("SkillCD_3");
                    // Repeat cooldown for skill 3 uses cola_cd, not the cola_cd_first value used
                    // in InitSkill.
                    Timer.AddTimer(GlobalTemplate.Tem("cola_cd").goobal_num, false, 1, "SkillCD_3",
                        (event_args) =>
                        {
                            //计时结束就生成技能
                            CreateNewSkill(3);
                        }
                    );
                    break;
            }

            //隐藏掉
            updateBtn.gameObject.SetActive(false);

            //层级置于最前，隐藏
            updateBtn.transform.SetSiblingIndex(0);
        }

        //使用了当前技能
        void OnUseSkill(int skillId, float cd)
        {
            // For ids 2 and 3, cd is the effect's duration. Skill 1 has no running effect here, so
            // it is recycled at once and cd is ignored.
            switch (skillId)
            {
                case 1:
                    //销毁技能，准备下次生成
                    RecycleSkill(1);
                    break;
                case 2:
                    //技能2（传纸条）开始
                    m_skill2cd = cd;   //记录技能总时间
                    m_skill2cd_cur = cd;   //记录技能当前剩余时间
                    // Disabling the Animator leaves the button at whatever scale the animation
                    // last set, so the next line forces the scale back to one. OnUseSkillEnd
                    // re-enables the Animator.
                    BtnSkill3_paper.GetComponent<Animator>().enabled = false;   //停止动画
                    BtnSkill3_paper.transform.localScale = Vector3.one;
                    BtnSkill3_paper.gameObject.SetActive(false);
                    break;
                case 3:
                    //技能3（可乐迟缓效果）开始
                    m_skill3cd = cd;   //记录技能总时间
                    m_skill3cd_cur = cd;   //记录技能当前剩余时间
                    BtnSkill2_cola.GetComponent<Animator>().enabled = false;   //停止动画
                    BtnSkill2_cola.transform.localScale = Vector3.one;
                    BtnSkill2_cola.gameObject.SetActive(false);
                    break;
            }
        }

        //某技能使用结束
        void OnUseSkillEnd(int skillId)
        {
            // Only ids 2 and 3 are handled, because id 1 is recycled as soon as it starts.
            // RecycleSkill hides the button and restarts its cooldown. Zeroing both time fields
            // stops the countdown in Update.
            switch (skillId)
            {
                case 2:
                    //技能2（传纸条）结束
                    RecycleSkill(2);
                    m_skill2cd = 0;
                    m_skill2cd_cur = 0;
                    BtnSkill3_paper.gameObject.SetActive(false);
                    //技能重置
                    BtnSkill3_paper.GetComponent<Animator>().enabled = true;
                    break;
                case 3:
                    //技能3（可乐迟缓效果）结束
                    RecycleSkill(3);
                    m_skill3cd = 0;
                    m_skill3cd_cur = 0;
                    BtnSkill2_cola.gameObject.SetActive(false);
                    //技能重置
                    BtnSkill2_cola.GetComponent<Animator>().enabled = true;
                    break;
            }
        }

        //技能消失（只消失，不回收）
        void OnDoNotUseSkill(int skillId)
        {
            // Unlike the other skill handlers, this one receives SkillEnum values rather than
            // panel ids 1 to 3. It converts them with the click-handler pairing: addCustomer to 1,
            // gainBuff_cate to 2, speedBuff_smallBell to 3. It recycles the button without
            // touching the countdown fields or the Animator.
            switch (skillId)
            {
                case (int)SkillEnum.addCustomer:
                    //技能1（人流量临时+1）失效
                    RecycleSkill(1);
                    break;
                case (int)SkillEnum.gainBuff_cate:
                    //技能2（商品推广）失效
                    RecycleSkill(2);
                    break;
                case (int)SkillEnum.speedBuff_smallBell:
                    //技能3（大单投资）失效
                    RecycleSkill(3);
                    break;
            }
        }
        void GuideTriggered(int type)
        {
            // Running InitBtns again when step 4 fires lets the buttons update without reopening
            // the panel.
            if (type == (int)EGuideStepType.Step4)
                InitBtns();
        }
        // Update is called once per frame
        void Update()
        {
            //处理CD
            if (m_skill2cd > 0)
            {
                // Remaining time drops by frame time, and the fill is remaining over total. For
                // example, a 10 s effect after 2.5 s gives 7.5 / 10 = 0.75. Remaining can go
                // negative before FinishUseSkill arrives; Image clamps fillAmount to 0..1. The > 0
                // guard also keeps the division away from a zero total.
                m_skill2cd_cur -= Time.deltaTime;
                BtnSkill3_paper.transform.Find("Schedule").GetComponent<Image>().fillAmount = m_skill2cd_cur / m_skill2cd;
            }
            if (m_skill3cd > 0)
            {
                m_skill3cd_cur -= Time.deltaTime;
                BtnSkill2_cola.transform.Find("Schedule").GetComponent<Image>().fillAmount = m_skill3cd_cur / m_skill3cd;
            }
            // Play time accumulates only while this panel's Update runs.
            UserDataManager.instance.CumulativeTime += Time.deltaTime;
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
            EventMgr.Unregister<bool>((int)MyEventType.FlushTaskRed, FlushTaskRed);
            EventMgr.Unregister<bool>((int)MyEventType.FlushCardRed, OnFlushCardRed);
            EventMgr.Unregister<int, float>((int)MyEventType.StartUseSkill, OnUseSkill);
            EventMgr.Unregister<int>((int)MyEventType.FinishUseSkill, OnUseSkillEnd);
            EventMgr.Unregister<int>((int)MyEventType.DoNotUseSkill, OnDoNotUseSkill);
            EventMgr.Unregister<int>((int)MyEventType.TriggerGuide, GuideTriggered);
            // 技能计时随面板结束，重新打开时 InitSkill 重新计时
            Timer.DestroyTimer("SkillCD_1");
            Timer.DestroyTimer("SkillCD_2");
            Timer.DestroyTimer("SkillCD_3");
        }

        /// <summary>
        /// The getter creates data on demand, so after ClearUIComponents sets mData to null the
        /// next read returns a new empty object rather than null. The setter keeps the base mUIData
        /// in step.
        /// </summary>
        public UIMainPanelData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UIMainPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        /// <summary>
        /// Releases every serialized widget reference and resets the panel data through the mData
        /// setter.
        /// </summary>
        protected override void ClearUIComponents()
        {
            BtnManager = null;
            BtnGrowUp = null;
            Skill = null;
            BtnSkill3_paper = null;
            TextSkillTime_paper = null;
            TextSkillVFX_paper = null;
            BtnSkill4_addPeople = null;
            BtnSkill2_cola = null;
            TextSkillTime_cola = null;
            TextSkillVFX_cola = null;
            BtnSetting = null;
            BtnTask = null;
            BtnCard = null;
            BtnWelfare = null;
            BtnMoreGame = null;
            TaskFast = null;
            TaskFast_des = null;
            TaskFast_bonus = null;
            TaskFast_gotNum = null;
            TaskFast_btn = null;
            TaskFast_btnGrey = null;
            TaskFast_btnName = null;
            BtnEgg = null;
            BtnOffLine = null;

            mData = null;
        }
    }
}
