/*
 * Feeds steering into the car's controller each frame while the game is Playing. A or D sets
 * steerInput to -1 or 1; otherwise the on-screen wheel's Value, from -1 to 1, is used. The
 * controller is taken from the vehicle at StartLevel, or on register if a vehicle already exists.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using EVP;
using JetBrains.Annotations;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Game.Control
{
    public class SteerMediator : EventMediator
    {
        [Inject]
        public SteerView view { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        private VehicleController _controller;

        public override void OnRegister()
        {
            dispatcher.AddListener(GameEvent.StartLevel, OnStartLevel);

            // Lanuch quickly = no event
            if (vehicleModel.Vehicle != null)
            {
                // The level may already be running, so no StartLevel event would come; fetch the
                // controller now.
                OnStartLevel();
            }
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

            if (Input.GetKey(KeyCode.A) && _controller != null)
            {
                _controller.steerInput = -1f;
            }
            // If A and D are both held, D is checked second and wins, giving 1.
            if (Input.GetKey(KeyCode.D) && _controller != null)
            {
                _controller.steerInput = 1f;
            }

            // Returning keeps the wheel value from overwriting the key value set above.
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                return;
            }

            if (_controller != null)
            {
                // A released wheel that has returned to center gives 0, which is passed on as
                // straight steering.
                _controller.steerInput = view.Value;
            }
        }

        public override void OnRemove()
        {
            _controller = null;

            dispatcher.RemoveListener(GameEvent.StartLevel, OnStartLevel);
        }
    }
}
