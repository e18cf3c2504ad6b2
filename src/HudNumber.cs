/*
 * A floating number that follows a world transform. Each frame it projects the transform's
 * position through the main camera onto the UI camera, and it hides itself after one Timer delay.
 */
using QFramework;
using UnityEngine;

public class HudNumber : MonoBehaviour
{
    public void Init(Transform followTrs, Vector3 offset)
    {
        m_followTrs = followTrs;
        m_offset = offset;
        Timer.DelayCallBack(1, _ => { gameObject.SetActiveOptimize(false); });
    }

    private void Update()
    {
        if (m_followTrs != null)
        {
            transform.position = UIMgr.Camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(m_followTrs.position + m_offset));

        }
    }

    private Transform m_followTrs;
    private Vector3 m_offset;

    
}
