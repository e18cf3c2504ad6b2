using UnityEngine;

namespace QFramework
{
    /// <summary>
    /// Opens the room upgrade panel on one room: "1" to "5", room "n" is RoomDatas[n-1].
    /// </summary>
    public class UIGrowUpPanelData : UIPanelData
    {
        public string RoomId;
    }
}
