/*
 * Connects the on-screen reverse pedal and the S key to the car's throttle. Reverse events from
 * the view are sent on to the shared dispatcher, where ThrottleMediator listens. Forward events
 * from that mediator come back here and set _forward. Each frame while the game is Playing, S
 * drives throttleInput to -1. When no key is held, the pedal's State does the same, unless the
 * forward pedal is held. The controller is fetched at StartLevel, or at once on register if a
 * vehicle already exists.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using EVP;
using JetBrains.Annotations;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Game.Control
{
    public class ReverseMediator : EventMediator
    {
        [Inject]
        public ReverseView view { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        private VehicleController _controller;
        /// <summary>
        /// Set from Forward events. While it is true, the touch pedal leaves throttleInput alone,
        /// so the forward pedal's 1 is not overwritten with 0.
        /// </summary>
        private bool _forward;

        public override void OnRegister()
        {
            view.dispatcher.AddListener(GameEvent.Reverse, OnReverse);
            dispatcher.AddListener(GameEvent.Forward, OnForward);
            dispatcher.AddListener(GameEvent.StartLevel, OnStartLevel);

            // Lanuch quickly = no event
            if (vehicleModel.Vehicle != null)
            {
                // The level may already be running when this mediator registers, so StartLevel
                // would not arrive; fetch the controller now.
                OnStartLevel();
            }
        }

        private void OnForward(IEvent payload)
        {
            _forward = (bool)payload.data;
        }

        private void OnReverse(IEvent payload)
        {
            // Sends the view's local event on to the shared dispatcher, so ThrottleMediator learns
            // that reverse is held.
            dispatcher.Dispatch(GameEvent.Reverse, payload.data);
        }

        private void OnStartLevel()
        {
            if (sceneModel.CarLoaded)
            {
                _controller = vehicleModel.Vehicle.GetComponent<VehicleController>();
            }
        }

        [UsedImplicitly]
        private void Update()
        {
            if (gameModel.State != Enum.GameState.Playing)
            {
                return;
            }

            // Keyboard
            if (Input.GetKeyDown(KeyCode.S))
            {
                if (_controller != null)
                {
                    _controller.throttleInput = -1f;
                }
                dispatcher.Dispatch(GameEvent.Reverse, true);
            }

            if (Input.GetKeyUp(KeyCode.S))
            {
                if (_controller != null)
                {
                    _controller.throttleInput = 0f;
                }
                dispatcher.Dispatch(GameEvent.Reverse, false);
            }

            // While W or S is held the keyboard owns throttleInput; returning here keeps the pedal
            // code below from resetting it to 0.
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S))
            {
                return;
            }

            if (_controller != null && !_forward)
            {
                // Example: pedal held and forward not held gives -1; pedal released gives 0.
                _controller.throttleInput = view.State ? -1f : 0f;
            }
        }

        public override void OnRemove()
        {
            _controller = null;

            view.dispatcher.RemoveListener(GameEvent.Reverse, OnReverse);
            dispatcher.RemoveListener(GameEvent.StartLevel, OnStartLevel);
            dispatcher.RemoveListener(GameEvent.Forward, OnForward);
        }
    }
}
