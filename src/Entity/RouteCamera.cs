/*
 * The level map's camera: it looks at the map from Offset above the point it is moved to.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class RouteCamera : EventView
    {
        public Vector3 Offset;

        public void MoveTo(Vector3 point)
        {
            transform.position = point + Offset;
        }
    }
}
