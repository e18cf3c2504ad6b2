/*
 * Lists current tasks and achievements in two containers, each sorted by progress, and lets the
 * player claim finished ones. OnOpen calls TaskManager.CheckRed and rebuilds both lists with
 * FlushContent. FlushContent hides all rows, reuses existing rows by index and clones the first
 * row when more are needed; InitChild then binds texts, progress and the claim button. Claiming
 * calls Open(null) to rebuild the lists. Hiding or closing calls CheckRed again, and closing also
 * requests an interstitial ad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	 public class UITaskPanelData : UIPanelData
	{
	}

	 public class UITaskPanel : UIPanel
	{
		public const string NAME="UITaskPanel";
    #region 序列化字段
    [SerializeField] public Button BtnClose;
    [SerializeField] public RectTransform Content1;
    [SerializeField] public RectTransform Content2;
    #endregion
    private UITaskPanelData mPrivateData;
    protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            mData = uiData as UITaskPanelData ?? new UITaskPanelData();
        }

        protected override void OnOpen(IUIData uiData)
        {
	        BaseSingleton<TaskManager>.instance.CheckRed();
	        FlushContent(Content1, TaskType.task);
	        FlushContent(Content2, TaskType.achievement);	
		}

		bool isGuide;
		private void FlushContent(RectTransform Content, TaskType type)
		{
			// Every row is hidden first, so rows left over from a longer earlier list stay hidden
			// after a shorter rebuild.
			for (int i = Content.childCount - 1; i >= 0; i--)
			{
				Transform child = Content.GetChild(i);
				child.gameObject.SetActiveOptimize(false);
			}
			RectTransform rtfParent = Content;
			// Child 0 is the template for cloning, so each content must hold at least one row
			// before the first open.
			Transform trfModel = Content.GetChild(0);
			int index = 0;
            List<string> taskList = BaseSingleton<TaskManager>.instance.GetCurTasksByType(type);
            // Sorts in descending order of progress. For example, A at 3/10 = 0.3 and B at 8/10 =
            // 0.8 put B first. A missing template makes the comparer return 1.
            taskList.Sort((a, b) => {
	            TaskTemplate taskInfoA = TaskTemplate.Tem(a);
	            TaskTemplate taskInfoB = TaskTemplate.Tem(b);
	            if (taskInfoA == null || taskInfoB == null) return 1;
	            float progress1 = BaseSingleton<TaskManager>.instance.GetNumByCondition(taskInfoA.execute_condition, taskInfoA.execute_id) * 1f / taskInfoA.execute_value;
	            float progress2 = BaseSingleton<TaskManager>.instance.GetNumByCondition(taskInfoB.execute_condition, taskInfoB.execute_id) * 1f / taskInfoB.execute_value;
	            return progress2.CompareTo(progress1);
            });
            foreach (string key in taskList)
            {
	            TaskTemplate config = TaskTemplate.Tem(key);
	            // Keys without a template are skipped and do not use up a row index.
	            if (config == null) continue;

				Transform child;
				if (index < rtfParent.childCount)
				{
					child = rtfParent.GetChild(index);
				}
				else
				{
					// Clones go under the content, and their scale is reset to one because
					// SetParent keeps world scale by default.
					GameObject go = GameObject.Instantiate(trfModel.gameObject);
					child = go.transform;
					child.SetParent(rtfParent);
					child.localScale = Vector3.one;
				}

				InitChild(child, key);
				index++;
            }
 
		}

        private void InitChild(Transform child, string key)
        {
	        child.gameObject.SetActiveOptimize(true);
	        // These child paths must exist in the row template, or Find returns null and
	        // GetComponent throws.
	        Text name = child.Find("NameBg/Name").GetComponent<Text>();
	        Text num_show = child.Find("Slider/Num").GetComponent<Text>();
	        Button get = child.Find("BtnGet").GetComponent<Button>( );
	        Text get_text = child.Find("BtnGet/Text").GetComponent<Text>();
	        Text description = child.Find("Des").GetComponent<Text>();
	        Text rewardNum = child.Find("Money").GetComponent<Text>();
	        Image rewardIconImg = child.Find("Money/MoneyIcon").GetComponent<Image>();
	        Image slider = child.Find("Slider/LevelSlider").GetComponent<Image>();

	        TaskTemplate config = TaskTemplate.Tem(key);
	        if (config == null) return;
	        name.text = Localization.Get(config.task_name.ToString());

	        MissionTemplate missionInfo = config.execute_id > 0 ? MissionTemplate.Tem(config.execute_id) : null;
	        // When execute_id is 0 or less, no mission lookup happens and missionName stays empty.
	        // The mission name appears in the description only for the conditions "jiage",
	        // "rongliang" and "xiaolv", which format with the mission name and then the target
	        // value. Other tasks format the target value when isFormat is set, or use the guide
	        // text as is.
	        string missionName = config.execute_id > 0 ? Localization.Get(missionInfo.mission_name.ToString()) : string.Empty;
	        //成就特殊处理
	        description.text = (config.execute_condition == "jiage" || config.execute_condition == "rongliang" || config.execute_condition == "xiaolv") ? 
		        string.Format(Localization.Get(config.task_guide.ToString()), missionName, config.execute_value) 
		        : 
		        (config.isFormat) ?
			        (string.Format(Localization.Get(config.task_guide.ToString()), config.execute_value)) : Localization.Get(config.task_guide.ToString());
	        
	        
	        rewardNum.text = UnitConversion.StringDisplay(config.value);
	        // A reward of 3 colours the amount (249, 9, 242); any other reward colours it (87,
	        // 218, 65).
	        rewardNum.color =  config.reward == 3 ? new Color(249/255f,9/255f,242/255f) : new Color(87/255f,218/255f,65/255f);
	        int curCount = BaseSingleton<TaskManager>.instance.GetNumByCondition(config.execute_condition, config.execute_id);
	        // A task counts as complete once the current count reaches the target, for example
	        // 10/10 or 12/10.
	        bool isComplete = curCount >= config.execute_value;
	        get.GetComponent<Image>().sprite = isComplete ? UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "btn_lvse") : UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "btn_huise");
	        child.Find("BtnGet/RawImage_mask_button1").gameObject.SetActiveOptimize(false);
	        // Rows are reused across refreshes, so old listeners are removed first; otherwise one
	        // click would run handlers bound for earlier keys.
	        get.onClick.RemoveAllListeners();
	        get.onClick.AddListener(() =>
	        {
		        if (isComplete)
		        {
			        BaseSingleton<TaskManager>.instance.TaskGetReward(key);
			        // A reward of 2 pays coins from the string value. Any other reward type is
			        // treated as gems, with config.value parsed as an int for the effect, the gem
			        // total and the tracking event.
			        if (config.reward == 2)
			        {
				        EventMgr.Notify(EventId.ShowMoney, 1, 0);
				        BaseSingleton<CoinManager>.instance.AddCoin(config.value);
			        }
			        else
			        {
				        EventMgr.Notify(EventId.ShowMoney, 2, int.Parse(config.value));
				        BaseSingleton<UserDataManager>.instance.Gem += int.Parse(config.value);
				        MagicTavernHelper.Track(FaceBookEvents.getDiamond, config.value, 1, key);
			        }
			        MagicTavernHelper.Track(FaceBookEvents.task, 1, config.key, BaseSingleton<UserDataManager>.instance.CumulativeTime);
			        // Rebuilds both lists so the claimed task's state and the sort order are
			        // refreshed.
			        Open(null);
		        }
	        });
	        get_text.color = isComplete ? Color.white : new Color(126 / 255f, 133 / 255f, 151 / 255f);
	        num_show.text = $"{curCount}/{config.execute_value}";
	        // Fill is count over target, so 3/10 gives 0.3. Image.fillAmount clamps counts above
	        // the target to 1.
	        slider.fillAmount = curCount * 1f / config.execute_value;
        }
        
        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnClose.onClick.AddListener(() =>
            {
                CloseSelf();
            });
        }
        
        protected override void OnShow()
        {
            
        }
        
        protected override void OnHide()
        {
	        // CheckRed runs on hide as well as close, so it also runs when the panel is only
	        // hidden.
	        BaseSingleton<TaskManager>.instance.CheckRed();
        }
        
        protected override void OnClose()
        {
	        BaseSingleton<TaskManager>.instance.CheckRed();
			AdsManager.ShowInterstitialAds(EInserType.CloseTask);
        }

        public UITaskPanelData mData
        { 
            get
            {
                return mPrivateData ?? (mPrivateData = new UITaskPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        #region 自动生成

        protected override void ClearUIComponents()
        {
            BtnClose = null;
            Content1 = null;
            Content2 = null;
            mData = null;
        }
        #endregion
	}
}
