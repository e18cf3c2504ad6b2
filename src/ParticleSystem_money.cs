/*
 * Makes the particle effect play once and deactivates its object when Unity reports that the
 * system has stopped.
 */
using UnityEngine;

public class ParticleSystem_money : MonoBehaviour
{
    void Start()
    {
        var mm = GetComponent<ParticleSystem>().main;
        mm.loop = false;
        mm.stopAction = ParticleSystemStopAction.Callback;
    }
    void Update()
    {

    }
    public void OnParticleSystemStopped()
    {
        gameObject.SetActive(false);
    }
}
