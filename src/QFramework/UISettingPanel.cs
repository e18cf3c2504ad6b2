/*
 * Drives a settings panel. On init it shows the debug group only when GameGate.isDebug is set. On
 * each open it matches the red/green music and sound button pairs to Voice's current state.
 * RegisterUIEvent attaches the click handlers. Each toggle is two buttons with one shown: clicking
 * the shown one swaps them and passes the new value to Voice. Debug handlers check
 * GameGate.isDebug again before acting. The language buttons switch Localization and trade sprites
 * to mark the chosen language.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	 public class UISettingPanel : UIPanel
	{
		public const string NAME="UISettingPanel";
    #region 序列化字段
    [SerializeField] public RawImage Mask;
    [SerializeField] public Button BtnClose;
    [SerializeField] public Button BtnRedMusic;
    [SerializeField] public Button BtnGreenMusic;
    [SerializeField] public Button BtnRedSound;
    [SerializeField] public Button BtnGreenSound;
    [SerializeField] public Button BtnChinese;
    [SerializeField] public Button BtnEnglish;
    /// <summary>
    /// Group that holds the debug buttons; OnInit sets whether it is active from GameGate.isDebug,
    /// and this happens only once per init, not on each open.
    /// </summary>
    [SerializeField] public RectTransform Debug;
    [SerializeField] public Button BtnCoin;
    [SerializeField] public Button BtnGem;
    [SerializeField] public Button BtnLevel;
    [SerializeField] public Button BtnClear;
    [SerializeField] public Button BtnFullLevel;
    [SerializeField] public Button BtnPrivacyPolicy;
    #endregion
    /// <summary>
    /// Backing field for mData; the getter fills it with an empty UISettingPanelData when it is
    /// null.
    /// </summary>
    private UISettingPanelData mPrivateData;
    protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            // A null argument or one of another IUIData type falls back to a new data object, so
            // mData is set after init.
            mData = uiData as UISettingPanelData ?? new UISettingPanelData();
            
            Debug.gameObject.SetActive(GameGate.isDebug);
        }

        protected override void OnOpen(IUIData uiData)
        {
            // Red stands for off and green for on. For example, when Voice.GetVoice() is false the
            // red sound button is active and the green one is hidden.
            BtnRedSound.gameObject.SetActiveOptimize(!Voice.GetVoice());
            BtnGreenSound.gameObject.SetActiveOptimize(Voice.GetVoice());
            BtnRedMusic.gameObject.SetActiveOptimize(!Voice.GetMusic());
            BtnGreenMusic.gameObject.SetActiveOptimize(Voice.GetMusic());
            BtnPrivacyPolicy.gameObject.SetActive(true);
        }
        
        protected override void RegisterUIEvent()
        {
            base.RegisterUIEvent();
            BtnClose.onClick.AddListener(() => { CloseSelf(); });
           
            // Clicking red music turns music on: red hides, green shows, then Voice.SetMusic(true,
            // true) is called. The music calls pass a second argument that the sound calls below
            // do not.
            BtnRedMusic.onClick.AddListener(() =>
            {
                BtnRedMusic.gameObject.SetActiveOptimize(false);
                BtnGreenMusic.gameObject.SetActiveOptimize(true);
                Voice.SetMusic(true, true);
            });
            // Green music clicked means music goes off, so the pair flips back to red before
            // Voice.SetMusic(false, true).
            BtnGreenMusic.onClick.AddListener(() =>
            {
                BtnRedMusic.gameObject.SetActiveOptimize(true);
                BtnGreenMusic.gameObject.SetActiveOptimize(false);
                Voice.SetMusic(false, true);
            });
            // The sound pair mirrors the music pair but goes through Voice.SetVoice with a single
            // argument.
            BtnRedSound.onClick.AddListener(() =>
            {
                BtnRedSound.gameObject.SetActiveOptimize(false);
                BtnGreenSound.gameObject.SetActiveOptimize(true);
                Voice.SetVoice(true);
            });
            BtnGreenSound.onClick.AddListener(() =>
            {
                BtnRedSound.gameObject.SetActiveOptimize(true);
                BtnGreenSound.gameObject.SetActiveOptimize(false);
                Voice.SetVoice(false);
            });
			BtnCoin.onClick.AddListener(()=>{
				// The flag is checked inside the handler too, so the debug reward does nothing
				// whenever GameGate.isDebug is false, even if the button can be clicked.
				if (!GameGate.isDebug)
				{
					return;
				}
				// The coin amount is built from a string literal passed to BigDecimal.
				BaseSingleton<CoinManager>.instance.AddCoin(new BigDecimal("10000000000"));

			});
			BtnGem.onClick.AddListener(()=>{
				if (!GameGate.isDebug){return;}
				// Writes gems straight onto UserDataManager.Gem, adding 10000 per click.
				BaseSingleton<UserDataManager>.instance.Gem+=10000;
			});
			BtnLevel.onClick.AddListener(()=>{
				if (!GameGate.isDebug){return;}
			});
			BtnClear.onClick.AddListener(()=>{
				if (!GameGate.isDebug){return;}
				// Calls UserDataManager.ClearData on click, again only in debug mode.
				BaseSingleton<UserDataManager>.instance.ClearData();
			});
			BtnChinese.onClick.AddListener(()=>
			{
				// Switches Localization to "ch". The Chinese button then takes the "bg_lansediban"
				// sprite and the English button "bg_huisediban". The English handler below assigns
				// the same two sprites the other way round.
				Localization.SwitchLanguage("ch");
				BtnChinese.transform.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "bg_lansediban");
				BtnEnglish.transform.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "bg_huisediban");
			});
			BtnEnglish.onClick.AddListener(()=>
			{
				Localization.SwitchLanguage("en");
				BtnChinese.transform.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "bg_huisediban");
				BtnEnglish.transform.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "bg_lansediban");
			});
			
			BtnPrivacyPolicy.onClick.AddListener(() =>
			{
				WJUtils.OpenURL("https://www.selsalia.com/privacy/selsalia.html", true);
			});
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

        /// <summary>
        /// The getter never returns null. The setter writes both the base mUIData and the typed
        /// backing field so the two stay in step.
        /// </summary>
        public UISettingPanelData mData
        { 
            get
            {
                return mPrivateData ?? (mPrivateData = new UISettingPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        #region 自动生成

        /// <summary>
        /// Drops every serialized reference. Setting mData to null also clears mUIData through the
        /// setter, and the next read of mData creates a fresh empty object.
        /// </summary>
        protected override void ClearUIComponents()
        {
            Mask = null;
            BtnClose = null;
            BtnRedMusic = null;
            BtnGreenMusic = null;
            BtnRedSound = null;
            BtnGreenSound = null;
            BtnChinese = null;
            BtnEnglish = null;
            Debug = null;
            BtnCoin = null;
            BtnGem = null;
            BtnLevel = null;
            BtnClear = null;
            BtnFullLevel = null;
            BtnPrivacyPolicy = null;
            mData = null;
        }
        #endregion
	}
}
