/*
 * Loads the selected car at the garage's car point whenever the player's car changes.
 */
using Assets.Scripts.Event;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Entity
{
    public class GarageMediator : EventMediator
    {
        [Inject]
        public Garage view { get; set; }

        public override void OnRegister()
        {
            dispatcher.AddListener(GameEvent.VehicleChanged, OnVehicleChanged);
        }

        private void OnVehicleChanged()
        {
            dispatcher.Dispatch(GameEvent.LoadCar, view.CarPoint);
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GameEvent.VehicleChanged, OnVehicleChanged);
        }
    }
}
