/*
 * A progress bar pinned over a world transform. Begin starts the fill at 0, LateUpdate follows the
 * target and raises the fill with elapsed time, and End hides the bar once it is full.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

public class HudSchedule : MonoBehaviour
{
    [SerializeField]
    private Image value;

    float m_allTime;
    float m_curTime;
    Transform m_followTrs;

    void Start()
    {

    }

    public void Begin(float time ,Transform followTrs)
    {
        value.fillAmount = 0;
        m_allTime = time;
        m_curTime = 0;
        m_followTrs = followTrs;
    }

    public void End()
    {
        m_allTime = 0;
        gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        // An m_allTime of 0 marks the bar as idle; with a time of 2, one second in gives a fill of
        // 0.5.
        if(m_allTime > 0)
        {
            transform.position = UIMgr.Camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(m_followTrs.position));
            m_curTime += Time.deltaTime;
            value.fillAmount =  m_curTime / m_allTime;
            if (m_curTime >= m_allTime)
            {
                End();
            }
        }
        

    }
}
