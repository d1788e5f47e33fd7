/*
 * The garage scene: the car on show stands at CarPoint.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class Garage : EventView
    {
        public Transform CarPoint;
    }
}
