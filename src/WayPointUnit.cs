/*
 * Marks a scene waypoint; path building reads only its transform position.
 */
using UnityEngine;

public class WayPointUnit : MonoBehaviour
{
    [SerializeField]
    private int order;

    private void Start()
    {
    }

    private void Update()
    {

    }

}
