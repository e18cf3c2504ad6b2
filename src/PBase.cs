/*
 * A base behaviour that forwards Awake, Start and OnDestroy to overridable hooks and wraps
 * banner-ad calls. The default destroy hook kills every DOTween tween and stops all sound effects,
 * so overrides that skip the base call also skip that cleanup. Pressing Escape calls WJUtils
 * action 16.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PBase : MonoBehaviour
{
    protected Common.AdsPosition mAdPos = Common.AdsPosition.Bottom;

    private void Awake()
    {
        SuperAwake();
    }

    private void Start()
    {
        SuperStart();
    }

    private void OnDestroy()
    {
        SuperDestroy();
    }

    protected virtual void SuperAwake()
    {
    }

    protected virtual void SuperStart()
    {
    }

    protected virtual void SuperDestroy()
    {
        DOTween.KillAll();
        WJSound2D.StopAllEffect();
    }

    private void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            WJUtils.CallAction_Void(16, "");
        }
    }

    protected void OnBannerShow()
    {
        if(!WJUtils.IsAdsVisible())
        {
            ShowBanner();
        }
    }

    protected void ShowBanner()
    {
        Common.ShowBanner(mAdPos);
    }

    protected void HideAds()
    {
        WJUtils.HideAds();
    }

    protected void RemoveBanner()
    {
        WJUtils.RemoveAds();
    }
}
