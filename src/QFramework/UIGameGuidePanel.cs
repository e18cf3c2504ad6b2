using System.Collections.Generic;
using System.Globalization;
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    /// <summary>
    /// 新手引导: runs GuideTemplate rows from mData.guideKey along nextGoOn. A row with text waits
    /// for a tap on the panel; a row with panelUrl/btnUrl passes the tap on to that control (a
    /// direct click on the control counts too); a row with neither ends at once. GuideManager
    /// opens it again with a new key on each trigger; one that comes while a row shows is dropped.
    /// </summary>
    public class UIGameGuidePanel : UIPanel
    {
        public const string NAME = "UIGameGuidePanel";

        [SerializeField] public Button    BtnMask;
        [SerializeField] public Button    Highlight;
        [SerializeField] public Transform Frame;
        [SerializeField] public Text      TextDes;
        private UIGameGuidePanelData mPrivateData = null;

        private GuideTemplate m_row;
        private static Quaternion s_cameraRotation;
        /// <summary>
        /// Counts shown rows, so a pass-on click that already advanced is not advanced twice.
        /// </summary>
        private int    m_step;
        private Button m_targetBtn;
        private Toggle m_targetToggle;
        private readonly HashSet<Component> m_hooked = new HashSet<Component>();

        public UIGameGuidePanel()
        {
        }

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UIGameGuidePanelData ?? new UIGameGuidePanelData();
        }

        protected override void OnOpen(IUIData uiData)
        {
            // 正在显示的行先看完：入口和顾客会重发触发 2/3，第 4 步由 NextRow 接上
            if (m_row != null)
            {
                return;
            }
            mData = uiData as UIGameGuidePanelData ?? mData;
            ShowRow(mData.guideKey);
        }

        private void ShowRow(int key)
        {
            m_step++;
            m_row = GuideTemplate.Tem(key);
            m_targetBtn = null;
            m_targetToggle = null;
            if (m_row == null)
            {
                CloseSelf();
                return;
            }
            if (m_row.toHome)
            {
                BackToHome();
            }
            // 触发 2/3 的行显示后，入口和顾客就不再重复发送这两个触发
            if (m_row.triggerType == 2)
            {
                UserDataManager.instance.IsOkGuideStep2 = true;
            }
            else if (m_row.triggerType == 3)
            {
                UserDataManager.instance.IsOkGuideStep3 = true;
            }
            if (m_row.followCamera == 1)
            {
                FollowCamera(true);
            }
            else if (m_row.followCamera == 2)
            {
                FollowCamera(false);
            }
            MoveCamera(m_row.camereMove);

            bool hasText = m_row.desStringId != 0;
            Frame.gameObject.SetActiveOptimize(hasText);
            if (hasText)
            {
                TextDes.text = Localization.Get(m_row.desStringId.ToString());
                Frame.localPosition = new Vector3(Frame.localPosition.x, mData.frameY, Frame.localPosition.z);
            }

            bool hasBtn = HasButton(m_row);
            Transform target = hasBtn ? FindTarget() : null;
            Highlight.gameObject.SetActiveOptimize(target != null);
            if (target != null)
            {
                Highlight.transform.position = target.position;
            }
            if (!hasText && !hasBtn)
            {
                // 只有镜头移动的行（21）
                NextRow();
            }
        }

        private static bool HasButton(GuideTemplate row)
        {
            return !string.IsNullOrEmpty(row.panelUrl) && !string.IsNullOrEmpty(row.btnUrl);
        }

        /// <summary>
        /// Ends the current row: shows nextGoOn, or after the table's last row ends the guide, or
        /// closes until the next trigger.
        /// </summary>
        private void NextRow()
        {
            GuideTemplate row = m_row;
            if (row == null)
            {
                return;
            }
            if (row.nextGoOn != 0)
            {
                ShowRow(row.nextGoOn);
                return;
            }
            m_row = null;
            if (int.Parse(row.key) >= LastKey())
            {
                FinishGuide();
                return;
            }
            // 第 4 步只触发一次：存档里已完成第 4 步（中途退出再进）时，接着从第 4 步的行继续
            int step4Key = KeyOfTrigger((int)EGuideStepType.Step4);
            if (UserDataManager.instance.IsOkGuideStep4 && int.Parse(row.key) < step4Key)
            {
                ShowRow(step4Key);
                return;
            }
            CloseSelf();
        }

        private void FinishGuide()
        {
            FollowCamera(false);
            UserDataManager.instance.IsOpenGuide = false;
            EventMgr.Notify(EventStringDefine.LannesBegin);
            CloseSelf();
        }

        private static int LastKey()
        {
            int last = 0;
            foreach (GuideTemplate row in GuideTemplate.Lis())
            {
                last = System.Math.Max(last, int.Parse(row.key));
            }
            return last;
        }

        private static int KeyOfTrigger(int triggerType)
        {
            foreach (GuideTemplate row in GuideTemplate.Lis())
            {
                if (row.triggerType == triggerType)
                {
                    return int.Parse(row.key);
                }
            }
            return 0;
        }

        /// <summary>
        /// A tap on the panel or the highlight: passes it on to the row's control, or ends a text
        /// row.
        /// </summary>
        private void OnMaskClick()
        {
            if (m_row == null)
            {
                return;
            }
            if (!HasButton(m_row))
            {
                NextRow();
                return;
            }
            int step = m_step;
            if (m_targetBtn == null && m_targetToggle == null)
            {
                FindTarget();
            }
            if (m_targetToggle != null)
            {
                m_targetToggle.isOn = true;
            }
            else if (m_targetBtn != null)
            {
                m_targetBtn.onClick.Invoke();
            }
            // 控件的监听已经推进过就不再推进（找不到控件或开关已是打开时由这里推进）
            if (step == m_step)
            {
                NextRow();
            }
        }

        /// <summary>
        /// Finds panelUrl under the UI root and btnUrl under it, then the Button or Toggle on that
        /// object or its nearest parent, and hooks it so a direct click also advances the guide.
        /// </summary>
        private Transform FindTarget()
        {
            Transform panel = FindPanel(m_row.panelUrl);
            Transform target = panel == null ? null : panel.Find(m_row.btnUrl);
            if (target == null)
            {
                Debug.LogWarning("引导找不到按钮: " + m_row.panelUrl + "/" + m_row.btnUrl);
                return null;
            }
            for (Transform t = target; t != null && t != panel.parent; t = t.parent)
            {
                m_targetBtn = t.GetComponent<Button>();
                m_targetToggle = m_targetBtn == null ? t.GetComponent<Toggle>() : null;
                if (m_targetBtn != null || m_targetToggle != null)
                {
                    break;
                }
            }
            if (m_targetBtn != null && m_hooked.Add(m_targetBtn))
            {
                Button btn = m_targetBtn;
                btn.onClick.AddListener(() => OnTargetUsed(btn));
            }
            else if (m_targetToggle != null && m_hooked.Add(m_targetToggle))
            {
                Toggle toggle = m_targetToggle;
                toggle.onValueChanged.AddListener(isOn =>
                {
                    if (isOn)
                    {
                        OnTargetUsed(toggle);
                    }
                });
            }
            return target;
        }

        private void OnTargetUsed(Component control)
        {
            // 引导面板已销毁时旧监听不再起作用
            if (this == null || m_row == null)
            {
                return;
            }
            if (control == m_targetBtn || control == m_targetToggle)
            {
                NextRow();
            }
        }

        /// <summary>
        /// Panels are named by class and sit one level under the UI root's level nodes.
        /// </summary>
        private Transform FindPanel(string panelName)
        {
            Transform root = transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            for (int i = 0; i < root.childCount; i++)
            {
                Transform panel = root.GetChild(i).Find(panelName);
                if (panel != null)
                {
                    return panel;
                }
            }
            return root.Find(panelName);
        }

        /// <summary>
        /// toHome rows start from the main screen: closes the panels the guide itself opens.
        /// </summary>
        private static void BackToHome()
        {
            if (UIMgr.GetPanel<UIGrowUpInfoPanel>() != null)
            {
                UIMgr.ClosePanel<UIGrowUpInfoPanel>();
            }
            if (UIMgr.GetPanel<UIGrowUpPanel>() != null)
            {
                UIMgr.ClosePanel<UIGrowUpPanel>();
            }
            if (UIMgr.GetPanel<UIGameCenterPanel>() != null)
            {
                UIMgr.ClosePanel<UIGameCenterPanel>();
            }
        }

        /// <summary>
        /// 跟随顾客时镜头会转向顾客（Customer.LateUpdate），停止跟随时转回开始跟随前的朝向
        /// </summary>
        private static void FollowCamera(bool follow)
        {
            if (Camera.main != null && follow != UserDataManager.instance.IsFollowCameraInGuide)
            {
                if (follow)
                {
                    s_cameraRotation = Camera.main.transform.rotation;
                }
                else
                {
                    Camera.main.transform.rotation = s_cameraRotation;
                }
            }
            UserDataManager.instance.IsFollowCameraInGuide = follow;
        }

        /// <summary>
        /// "x,y,z" (parts may carry spaces) sets the main camera's local position; "" leaves it.
        /// </summary>
        private static void MoveCamera(string camereMove)
        {
            if (string.IsNullOrEmpty(camereMove) || Camera.main == null)
            {
                return;
            }
            string[] parts = camereMove.Split(',');
            Camera.main.transform.localPosition = new Vector3(
                float.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                float.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
                float.Parse(parts[2].Trim(), CultureInfo.InvariantCulture));
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnMask.onClick.AddListener(delegate { OnMaskClick(); });
            Highlight.onClick.AddListener(delegate { OnMaskClick(); });
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
        }

        public UIGameGuidePanelData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UIGameGuidePanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        protected override void ClearUIComponents()
        {
            BtnMask = null;
            Highlight = null;
            Frame = null;
            TextDes = null;
            mData = null;
        }
    }
}
