/*
 * Applies braking to the vehicle's EVP.VehicleController each frame during play, from either the
 * space key or the on-screen pedal. Pedal events from BrakeView are dispatched again on the global
 * dispatcher with their bool payload, and so are space key presses and releases. The controller is
 * obtained as for steering: on StartLevel, or during registration if a vehicle exists and the car
 * is loaded.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using JetBrains.Annotations;
using UnityEngine;
using Assets.Scripts.Enum;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

namespace Assets.Scripts.View.Game.Control
{
    public class BrakeMediator : strange.extensions.mediation.impl.EventMediator
    {
        [Inject]
        public BrakeView view { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        private EVP.VehicleController _controller;

        public override void OnRegister()
        {
            dispatcher.AddListener(GameEvent.StartLevel, OnStartLevel);
            view.dispatcher.AddListener(GameEvent.Brake, OnBrake);

            if (vehicleModel.Vehicle != null)
            {
                OnStartLevel();
            }
        }

        private void OnBrake(IEvent payload)
        {
            // payload.data carries the pedal's true or false state.
            dispatcher.Dispatch(GameEvent.Brake, payload.data);
        }

        private void OnStartLevel()
        {
            if (sceneModel.CarLoaded)
            {
                _controller = vehicleModel.Vehicle.GetComponent<EVP.VehicleController>();
            }
        }

        [UsedImplicitly]
        private void Update()
        {
            if (gameModel.State != GameState.Playing)
            {
                return;
            }

            // A press and a release each fire once and dispatch Brake true or false; while the key
            // is held, the pedal state is not read.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (_controller != null)
                {
                    _controller.brakeInput = 1;
                }

                dispatcher.Dispatch(GameEvent.Brake, true);
            }

            if (Input.GetKeyUp(KeyCode.Space))
            {
                if (_controller != null)
                {
                    _controller.brakeInput = 0;
                }
                
                dispatcher.Dispatch(GameEvent.Brake, false);
            }

            if (Input.GetKey(KeyCode.Space))
            {
                return;
            }
            
            // With the key up, brakeInput follows the pedal every frame, so a pedal still held
            // after the key is released keeps braking at 1.
            if (_controller != null)
            {
                _controller.brakeInput = view.State ? 1 : 0;	
            }
        }

        public override void OnRemove()
        {
            _controller = null;

            dispatcher.RemoveListener(GameEvent.StartLevel, OnStartLevel);
            view.dispatcher.RemoveListener(GameEvent.Brake, OnBrake);
        }
    }
}
