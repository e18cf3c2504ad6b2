/*
 * Drives a rating panel that rewards the player only after they leave the app for the store and
 * stay away long enough. Start hides the panel and destroys it at once when IsShowRate says no.
 * Otherwise it hooks the app's background and foreground events, grows the panel in and wires the
 * open button. Only after a countdown does it wire and reveal the close button. The open button
 * sets IsClick; leaving the app saves the time in PlayerPrefs, and returning compares it with now
 * to either grant the reward or show a retry message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using TORVILOR.MODULE.FiveStarsRate;
using System.Collections;

public class FiveStarRate : MonoBehaviour {

    /// <summary>
    ///   是否已经关闭
    /// </summary>
    private static bool HasClose = false;

    /// <summary>
    ///   五星评价：奖励宝石数量
    /// </summary>
    private const int RewardNum = 300;

    /// <summary>
    ///   金币图片
    /// </summary>
    public Image GoldImg;

    /// <summary>
    ///   关闭五星评价
    /// </summary>
    public Button close;

    /// <summary>
    ///   打开好评：点击图片打开应用商店
    /// </summary>
    public Button open;

    /// <summary>
    ///   五星文字关键字
    /// </summary>
    public Text jiangliNum;

    /// <summary>
    ///   控制数据
    /// </summary>
    private RewardModel data;

    private const string RATE_KEY = "Is_Reviewed_Store";

    private const string RATE_TIME_KEY = "FiveStartRewardTime";
    private const int REWARD_TIME = 5;

    private bool IsClick;

    /// <summary>
    ///   初始化
    /// </summary>
    /// <returns></returns>
    private IEnumerator Start()
    {
        // The scale set in the scene is kept before zeroing, so the opening tween can grow back to
        // it.
        var scale = transform.localScale;
        transform.localScale = Vector3.zero;
        close.transform.localScale = Vector3.zero;
        
        if (!IsShowRate())
        {
            Destroy(gameObject);
            yield break;
        }
        if (WJApplication.AppInstance)
        {
            // Removing before adding keeps a single subscription of each handler; OnDestroy
            // removes them again so a destroyed panel receives no more calls.
            WJApplication.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.onApplicationWillEnterForeground -= OnWillEnterForeground;

            WJApplication.onApplicationDidEnterBackground += OnEnterBackground;
            WJApplication.onApplicationWillEnterForeground += OnWillEnterForeground;
        }
        
        jiangliNum.text = RewardNum.ToString();

        yield return transform.DOScale(scale, 0.3f).WaitForCompletion();

        open.onClick.AddListener(() =>
        {
            if (WJUtils.IsNetworkAvailable())
            {
                if (IsShowRate())
                {
                    IsClick = true;
                    WJUtils.OpenURL("market://details?id=com.example.app", false);
                }
            }
            else
            {
                WJUtils.ShowMessageBox("网络未连接");
            }
        });
        // The close button stays hidden and has no listener until this wait ends:
        // data.buttCloseCountdown seconds, or 5 when data is null.
        if (data != null)
        {
            yield return new WaitForSeconds(data.buttCloseCountdown);
        }
        else
        {
            yield return new WaitForSeconds(5f);
        }

        close.onClick.AddListener(() =>
        {
            transform.DOScale(0f, 0.3f).OnComplete(() =>
            {
                HasClose = true;
                Destroy(gameObject);
            });
        });

        close.transform.DOScale(1f, 0.5f);
    }

    /// <summary>
    ///   是否显示评价面板
    /// </summary>
    /// <returns></returns>
    private bool IsShowRate()
    {
        return false;
    }

    private void OnEnterBackground()
    {
        PlayerPrefs.SetString(RATE_TIME_KEY, DateTime.Now.ToString());
    }

    private void OnWillEnterForeground()
    {
        if (!IsShowRate() || !IsClick)
        {
            return;
        }
        // Cleared first so each click counts for one return only, even when parsing fails below.
        IsClick = false;
        var last = PlayerPrefs.GetString(RATE_TIME_KEY, string.Empty);

        // The time is saved with DateTime.ToString and read back with TryParse; an unparsable
        // value does nothing.
        if (DateTime.TryParse(last, out var res))
        {
            var totalSeconds = (DateTime.Now - res).TotalSeconds;
            // Example: away for 7 seconds gives 7 >= REWARD_TIME (5), so the flag is saved and the
            // panel destroyed; away for 3 seconds shows the retry message instead.
            if (totalSeconds >= REWARD_TIME)
            {
                PlayerPrefs.SetInt(RATE_KEY, 1);
                OnFinishRate();
                Destroy(gameObject);
                Debug.Log("===> Reward 5 star rate");
            }
            else
            {
                WJUtils.ShowMessageBox("评论失败，请完成五星好评后领取！");
            }
        }
    }

    private void OnDestroy()
    {
        if (WJApplication.AppInstance)
        {
            WJApplication.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.onApplicationWillEnterForeground -= OnWillEnterForeground;
        }
    }

    private void OnFinishRate()
    {

    }
}
