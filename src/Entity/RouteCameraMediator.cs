/*
 * Points the level map's camera at the button of the player's last open level.
 */
using System.Linq;
using Assets.Scripts.Model;
using Assets.Scripts.View.Menu.Level;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class RouteCameraMediator : EventMediator
    {
        [Inject]
        public RouteCamera view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            var button = Object.FindObjectsOfType<LevelButtonView>().FirstOrDefault(b => b.Index == playerModel.LastLevelIndex);
            if (button != null)
            {
                view.MoveTo(button.transform.position);
            }
        }
    }
}
