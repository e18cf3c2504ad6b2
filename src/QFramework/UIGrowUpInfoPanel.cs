/*
 * Fills a read-only room info card. OnOpen takes the room id from the panel data and reads the
 * name and description keys from MissionTemplate. It then finds the owned room by list position
 * and shows its price, capacity and speed levels, each after its own label. A room that is not
 * owned shows level 0; nothing is changed and no events are posted.
 */
using Starry;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public class UIGrowUpInfoPanelData : UIPanelData
    {
        /// <summary>
        /// Room id 1..5 (MissionTemplate key, RoomData.id).
        /// </summary>
        public int curRoomId;
    }

    /// <summary>
    /// Room details opened from the upgrade panel's info button: name, description and the
    /// room's price, capacity and speed levels.
    /// </summary>
    public class UIGrowUpInfoPanel : UIPanel
    {
        public const string NAME = "UIGrowUpInfoPanel";

        [SerializeField] public Button BtnClose;
        [SerializeField] public Text   TextName;
        [SerializeField] public Text   TextDes;
        [SerializeField] public Text   TextPrice;
        [SerializeField] public Text   TextCarrier;
        [SerializeField] public Text   TextSpeed;
        private UIGrowUpInfoPanelData mPrivateData = null;

        public UIGrowUpInfoPanel()
        {
        }

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData)
        {
            // Falling back to an empty data object means OnOpen never reads a null data object;
            // curRoomId is then 0, which GetRoomData turns into null.
            mData = uiData as UIGrowUpInfoPanelData ?? new UIGrowUpInfoPanelData();
        }

        protected override void OnOpen(IUIData uiData)
        {
            mData = uiData as UIGrowUpInfoPanelData ?? mData;
            // The template is looked up by the int id while the owned room is found by list
            // position, so both must agree on the 1..5 numbering.
            MissionTemplate missionTem = MissionTemplate.Tem(mData.curRoomId);
            TextName.text = Localization.Get(missionTem.mission_name.ToString());
            TextDes.text  = Localization.Get(missionTem.mission_des.ToString());

            RoomData roomData = GetRoomData(mData.curRoomId);
            // Each level falls back to 0 when the room is not owned, e.g. curRoomId 4 while only
            // rooms 1 and 2 are owned.
            int priceLv   = roomData == null ? 0 : roomData.main_price_lv;
            int carrierLv = roomData == null ? 0 : roomData.main_carrierNum_lv;
            int speedLv   = roomData == null ? 0 : roomData.main_speed_lv;
            // 例如 "利润 Lv.3"
            TextPrice.text   = Localization.Get("1043") + " " + string.Format(Localization.Get("1039"), priceLv);
            TextCarrier.text = Localization.Get("1044") + " " + string.Format(Localization.Get("1039"), carrierLv);
            TextSpeed.text   = Localization.Get("1050") + " " + string.Format(Localization.Get("1039"), speedLv);
        }

        /// <summary>
        /// Room "n" is RoomDatas[n-1], as in UIGrowUpPanel; null when the room is not owned.
        /// </summary>
        private RoomData GetRoomData(int roomId)
        {
            var rooms = UserDataManager.instance.RoomDatas;
            // Bounds check on the 1-based id: 0, negatives or ids past the owned count give null
            // instead of an index error, and id 2 reads rooms[1].
            return roomId >= 1 && roomId <= rooms.Count ? rooms[roomId - 1] : null;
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
        }

        public UIGrowUpInfoPanelData mData
        {
            get
            {
                // Creates data lazily, so a read after ClearUIComponents gives a blank default
                // rather than null.
                return mPrivateData ?? (mPrivateData = new UIGrowUpInfoPanelData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }

        protected override void ClearUIComponents()
        {
            BtnClose = null;
            TextName = null;
            TextDes = null;
            TextPrice = null;
            TextCarrier = null;
            TextSpeed = null;
            mData = null;
        }
    }
}
