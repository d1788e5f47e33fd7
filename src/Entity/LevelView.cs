/*
 * The root of a level scene: it holds the point where the car starts.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class LevelView : EventView
    {
        public Transform StartPoint;
    }
}
