/*
 * A trigger in a level that tells its mediator, by Entered on its own dispatcher, when the car
 * tagged Player enters it. Other colliders are ignored.
 */
using Assets.Scripts.Config;
using JetBrains.Annotations;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public enum PlayerTriggerEvent
    {
        Entered
    }

    public class PlayerTriggerView : EventView
    {
        [UsedImplicitly]
        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(GameConfig.PlayerTag))
            {
                dispatcher.Dispatch(PlayerTriggerEvent.Entered);
            }
        }
    }
}
