/*
 * An event command that receives the vehicle, game, player, screen, ad and tracking dependencies
 * by injection; StrangeIoC sets these properties before it calls Execute.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Interfaces;
using strange.extensions.command.impl;
using UnityEngine;
using Assets.Scripts.Config;
using SmartLocalization;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Enum;
using Assets.Scripts.Service.Tracking;
using Assets.Scripts.Service.NetConnection;

namespace Assets.Scripts.Controller.Game
{
    public class BuyFuelCommand : EventCommand
    {
        [Inject]
        public IVehicleModel vehicleModel { get; set; }
        [Inject]
        public IGameModel gameModel { get; set; }
        [Inject]
        public IPlayerModel playerModel { get; set; }
        [Inject]
        public IScreenModel screenModel { get; set; }
        [Inject]
        public IAdService adService { get; set; }
        [Inject]
        public ITrackingService trackingService { get; set; }

        public override void Execute()
        {
          
        }
    }
}
