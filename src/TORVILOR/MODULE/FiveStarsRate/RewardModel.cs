/*
 * Serializable settings: a button-show flag and close countdown seconds.
 */
using System;

namespace TORVILOR.MODULE.FiveStarsRate
{
    [Serializable]
    public class RewardModel
    {
        public bool ifButtShow;
        public int buttCloseCountdown;
    }
}
