/*
 * Describes a sphere centred on a transform with a radius, drawn as green solid and wire gizmos
 * when a transform is assigned.
 */
using UnityEngine;

namespace TORVILOR
{
    [System.Serializable]
    public class SpringCollider
    {
        public Transform transform;
        public float Radius = 0.5f;

        public void DrawDebug()
        {
            if (transform)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawSphere(transform.position, Radius);
                Gizmos.DrawWireSphere(transform.position, Radius);
            }
        }
    }
}
