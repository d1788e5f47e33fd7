/*
 * Forward counterpart of ReverseMediator. Forward events from the view are sent on to the shared
 * dispatcher, and Reverse events from there set _reverse. Each frame while the game is Playing,
 * pressing W sets throttleInput to 1 and plays the vehicle's particle systems; releasing W sets it
 * to 0. When neither W nor S is held, the touch pedal's State gives 1 or 0, unless the reverse
 * pedal is held. The controller is fetched at StartLevel, or on register if a vehicle already
 * exists.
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
    public class ThrottleMediator : EventMediator
    {
        [Inject]
        public ThrottleView view { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        private VehicleController _controller;
        /// <summary>
        /// While reverse is held, the pedal code leaves throttleInput alone, so ReverseMediator's
        /// -1 is not overwritten with 0.
        /// </summary>
        private bool _reverse;

        public override void OnRegister()
        {
            dispatcher.AddListener(GameEvent.StartLevel, OnStartLevel);
            view.dispatcher.AddListener(GameEvent.Forward, OnForward);
            dispatcher.AddListener(GameEvent.Reverse, OnReverse);

            // Lanuch quickly = no event
            if (vehicleModel.Vehicle != null)
            {
                // The level may already be running, so no StartLevel event would come; fetch the
                // controller now.
                OnStartLevel();
            }
        }

        private void OnReverse(IEvent payload)
        {
            _reverse = (bool) payload.data;
        }

        private void OnForward(IEvent payload)
        {
            // Sends the view's event on to the shared dispatcher, so ReverseMediator can set its
            // _forward flag.
            dispatcher.Dispatch(GameEvent.Forward, payload.data);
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
            if (Input.GetKeyDown(KeyCode.W))
            {
                if (_controller != null)
                {
                    _controller.throttleInput = 1f;
                }

                dispatcher.Dispatch(GameEvent.Forward, true);

                // Every particle system under the vehicle is played on each W press. The touch
                // pedal path below does not start them.
                if (vehicleModel.Vehicle.GetComponentsInChildren<ParticleSystem>() != null)
                {
                    foreach (
                        ParticleSystem system in vehicleModel.Vehicle.GetComponentsInChildren<ParticleSystem>())
                    {
                        system.Play();
                    }
                }
            }

            if (Input.GetKeyUp(KeyCode.W))
            {
                if (_controller != null)
                {
                    _controller.throttleInput = 0f;
                }
                dispatcher.Dispatch(GameEvent.Forward, false);
            }

            // S is checked too, so a held reverse key is not overwritten when the pedal code sets
            // 0.
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S))
            {
                return;
            }

            if (_controller != null && !_reverse)
            {
                // Example: pedal held and reverse not held gives 1; pedal released gives 0.
                _controller.throttleInput = view.State ? 1f : 0f;
            }
        }

        public override void OnRemove()
        {
            _controller = null;

            dispatcher.RemoveListener(GameEvent.StartLevel, OnStartLevel);
            dispatcher.RemoveListener(GameEvent.Reverse, OnReverse);
            view.dispatcher.RemoveListener(GameEvent.Forward, OnForward);
        }
    }
}
