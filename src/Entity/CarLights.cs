/*
 * The lights of a car: the brake lights are shown while the car brakes.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class CarLights : EventView
    {
        public GameObject BrakeLights;

        public bool Brake
        {
            set { BrakeLights.SetActive(value); }
        }
    }
}
