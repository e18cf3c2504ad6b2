/*
 * Turns the object to face the main camera every frame; the Slerp with factor 0 keeps the rotation
 * LookAt set.
 */
using UnityEngine;

/// <summary>
/// 让模型朝向相机看
/// </summary>
public class LookAtMainCamera : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        transform.LookAt(Camera.main.transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Camera.main.transform.position - transform.position), 0);
    }
}
