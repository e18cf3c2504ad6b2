/*
 * Shows a card collection with one slot under Content for each FluidTemplate whose integer key is
 * 1001 to 1017. OnInit reuses existing slots in order and clones the first slot when more are
 * needed. InitChild then places a fresh jigsaw_4 view in the slot and fills its name, description,
 * level, icon and progress bar from the template and from the player's card in CardManager. A gray
 * material made in OnInit marks level-0 cards.
 */
using System;
using DG.Tweening;
using QFramework;
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public class UICardPanel : UIPanel
    {
        [SerializeField] private GameObject     jigsaw_4;
        public const     string                NAME = "UICardPanel";
        [SerializeField] public  RawImage      Mask;
        [SerializeField] public  Button        BtnClose;
        [SerializeField] public  RectTransform Content;
        private                  UICardPanelData mPrivateData = null;
        private                  Material      m_grayMaterial;
        public UICardPanel()
        {
        }

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
  
        protected override void OnInit(IUIData uiData)
        {
            mData          = uiData as UICardPanelData ?? new UICardPanelData();
            // This material is created with new; the Destroy in OnClose releases it.
            m_grayMaterial = new Material(Shader.Find("Starry/Sprite/Gray"));
            RectTransform parent = Content;
            // This is the template for extra slots, so Content must have at least one child or
            // GetChild(0) throws.
            var           child  = Content.GetChild(0);
            var           index  = 0;
            foreach (var fluidTemplate in FluidTemplate.Lis())
            {
                if (int.Parse(fluidTemplate.key) > 1000 && int.Parse(fluidTemplate.key) <= 1017)
                {
                    Transform ts;
                    // index counts only templates that pass the key filter, so slot n holds the
                    // n-th matching card.
                    if (index < parent.childCount)
                    { ts = parent.GetChild(index); }
                    else
                    {
                        ts = Instantiate(child);
                        // The first slot already holds the first card's view, added last; the
                        // copy drops it.
                        DestroyImmediate(ts.GetChild(ts.childCount - 1).gameObject);
                        ts.SetParent(parent);
                        ts.localScale = Vector3.one;
                    }
                    InitChild(ts, fluidTemplate.key);
                    index++;
                }
            }
        }
        
        
        protected override void OnOpen(IUIData uiData)
        {
            EventMgr.Notify(NotifyCode.ShowNewCarrierPoint,false);
        }
        
        private void InitChild(Transform child,string key)
        {
            FluidTemplate t = FluidTemplate.Tem(key);
            var card = CardManager.instance.GetCardById(int.Parse(t.key));

            var newObj   = Instantiate(jigsaw_4);

            newObj.transform.SetParent(child);
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale    = Vector3.one * 0.8f;
            Text      TextDes          = newObj.transform.Find("Des").GetComponent<Text>();
            LocalizationText  TextName         = newObj.transform.Find("Name").GetComponent<LocalizationText>();
            Image     Icon             = newObj.transform.Find("Frame/Icon").GetComponent<Image>();
            Text      TextLv           = newObj.transform.Find("CurLevelBg/CurLevel").GetComponent<Text>();

            Transform ImageLevelCount  = newObj.transform.Find("Slider_ShowCard");
            Text      TextLevelCount   = newObj.transform.Find("Slider_ShowCard/CurNum").GetComponent<Text>();
            // A missing card counts as level 0, and the level is then capped at level_max.
            var       level            = card == null ? 0 : card.Level;

            level = Math.Min(t.level_max, level);

            //刷新描述
            var effectValue = int.Parse(t.effect_value.StringToList_comma()[level == 0 ? 1 : level]) / (t.effect_type == (int)CardBuff.AllEffect || t.effect_type == (int)CardBuff.OneEffect ? 1000 : 100f);

            TextDes.gameObject.SetActive(true);
            // When effect_area is above 0, the format gets the area's mission name as {0} and the
            // value as {1}; otherwise the value is {0}.
            TextDes.text = t.effect_area > 0 ? string.Format(CardManager.instance.GetBuffDes((CardBuff)t.effect_type), Localization.Get(MissionTemplate.Tem(t.effect_area).mission_name.ToString()), effectValue) : string.Format(CardManager.instance.GetBuffDes((CardBuff)t.effect_type), effectValue);
            TextName.text = Localization.Get(t.name.ToString());
            TextLv.text   = level.ToString();
            var levelCosts     = t.chip_levelup_need_num.StringToList_comma();
            // A card counts as maxed once its level reaches the number of level-up costs. With
            // costs "10,20,30", level 3 shows Max.
            bool isPerfectLevel = level >= levelCosts.Count;
            Icon.material = level == 0 ? m_grayMaterial : null;
            TextLv.gameObject.SetActiveOptimize(!isPerfectLevel);
            TextLv.transform.parent.GetComponent<Image>().gameObject.SetActiveOptimize(true);
            Icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Card, t.img_name);
            Icon.SetNativeSize();

            ImageLevelCount.gameObject.SetActiveOptimize(true);
            if (isPerfectLevel)
            {
                TextLevelCount.text = "Max";
                ImageLevelCount.Find("LevelSlider").GetComponent<Image>().fillAmount = 1;
            }
            else
            {
                // The next level's cost is indexed by the current level. At level 1 with costs
                // "10,20,30", the cost is 20, shown as exp/20 with the bar filled to exp/20.
                var nextLevelCost = int.Parse(levelCosts[Math.Min(t.level_max, level)]);
                TextLevelCount.text = $"{(card == null ? 0 : card.Exp)}/{nextLevelCost}";
                ImageLevelCount.Find("LevelSlider").GetComponent<Image>().fillAmount = card == null ? 0 : 1f * card.Exp / nextLevelCost;
            }

            newObj.transform.Find("Frame/NotOpen").gameObject.SetActiveOptimize(false);
            Icon.color       = Color.white;
        }

        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnClose.onClick.AddListener(delegate { CloseSelf(); });
        }
        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
            Destroy(m_grayMaterial);
        }

        /// <summary>
        /// The getter creates empty data on first use, and the setter also stores the value in the
        /// base mUIData.
        /// </summary>
        public UICardPanelData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UICardPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        protected override void ClearUIComponents()
        {
            Mask = null;
            BtnClose = null;
            Content = null;
            mData = null;
        }
    }
}
