/*
 * Prepares a level scene. It finds the object tagged LevelRoot and asks LoadCar to place the
 * vehicle under it.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Init
{
    public class InitLevelCommand : EventCommand
    {
        public override void Execute()
        {
            dispatcher.Dispatch(GameEvent.CheckCamera);
            var levelRoot = GameObject.FindGameObjectWithTag("LevelRoot");
            // Without a level root no car is loaded, so CarLoaded stays false and StartLevel never
            // gets past its check.
            if (levelRoot == null)
            {
                Debug.LogError("Level root not found.");
                return;
            }

            dispatcher.Dispatch(GameEvent.LoadCar, levelRoot.transform);
        }
    }
}
