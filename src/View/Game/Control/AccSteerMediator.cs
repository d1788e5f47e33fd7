/*
 * Feeds steering to the vehicle's EVP.VehicleController on each physics step while the game is
 * playing. The controller is looked up on StartLevel, or at once during registration if a vehicle
 * exists, and only when the scene model reports the car loaded. Keys A and D force full left or
 * full right and take precedence. Otherwise the accelerometer's x axis, divided by
 * GameConfig.AccelerometerSensitivity, sets the steer input.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Config;
using JetBrains.Annotations;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using Assets.Scripts.Enum;

namespace Assets.Scripts.View.Game.Control
{
    public class AccSteerMediator : strange.extensions.mediation.impl.EventMediator
    {
        [Inject]
        public AccSteerView view { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        private EVP.VehicleController _controller;

        public override void OnRegister()
        {
            dispatcher.AddListener(GameEvent.StartLevel, OnStartLevel);

            if (vehicleModel.Vehicle != null)
            {
                OnStartLevel();
            }
        }

        private void OnStartLevel()
        {
            if (sceneModel.CarLoaded)
            {
                _controller = vehicleModel.Vehicle.GetComponent<EVP.VehicleController>();
            }
        }

        [UsedImplicitly]
        private void FixedUpdate()
        {
            if (gameModel.State != GameState.Playing)
            {
                return;
            }

            if (Input.GetKey(KeyCode.A) && _controller != null)
            {
                _controller.steerInput = -1;
            }
			
            if (Input.GetKey(KeyCode.D) && _controller != null)
            {
                _controller.steerInput = 1;
            }
			
			// With both keys held, steerInput ends at 1 because the D check runs second.
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                return;
            }

            if (_controller != null)
            {
                // A tilt of 0.25 with a sensitivity of 0.5 gives 0.5; no clamping is done here.
                _controller.steerInput = Input.acceleration.x / GameConfig.AccelerometerSensitivity;	
            }
        }

        public override void OnRemove()
        {
            _controller = null;

            dispatcher.RemoveListener(GameEvent.StartLevel, OnStartLevel);
        }
    }
}
