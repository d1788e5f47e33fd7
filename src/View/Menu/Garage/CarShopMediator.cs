/*
 * Pages through the cars of the car table, starting at the selected one. Buying asks on the
 * purchase panel and, when confirmed, pays the price, adds the car and selects it; too few coins
 * open an alert instead. Selecting an owned car makes it the player's car, shows it in the garage
 * and saves.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Vo;
using SmartLocalization;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Garage
{
    public class CarShopMediator : EventMediator
    {
        [Inject]
        public CarShopView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        /// <summary>
        /// Position of the car on show in vehicleModel.Vehicles. Every handler reads the car
        /// through Car, so this must stay between 0 and Count - 1.
        /// </summary>
        private int _index;

        private VehicleVo Car
        {
            get { return vehicleModel.Vehicles[_index]; }
        }

        public override void OnRegister()
        {
            // Precondition: the selected car id must be in the vehicle table. FindIndex gives -1
            // otherwise, and Car would then read the list at -1.
            _index = vehicleModel.Vehicles.FindIndex(v => v.Id == playerModel.SelectedCarId);
            // Show runs once before any listener is added, so the labels and buttons are filled as
            // soon as the mediator registers.
            Show();
            view.dispatcher.AddListener(CarShopEvent.Next, OnNext);
            view.dispatcher.AddListener(CarShopEvent.Previous, OnPrevious);
            view.dispatcher.AddListener(CarShopEvent.Buy, OnBuy);
            view.dispatcher.AddListener(CarShopEvent.Select, OnSelect);
        }

        private void Show()
        {
            // A car counts as owned when the player model holds a vehicle with the same id.
            var owned = playerModel.GetVehicleById(Car.Id) != null;
            view.NameLabel.text = Car.Name;
            view.PriceLabel.text = owned ? string.Empty : Car.Price.ToString();
            view.BuyButton.SetActive(!owned);
            // The select button appears only for an owned car that is not already the selected
            // one. Selecting hides it again on the next Show.
            view.SelectButton.SetActive(owned && Car.Id != playerModel.SelectedCarId);
        }

        private void OnNext()
        {
            // Wraps forward: with 5 cars, index 4 becomes (4 + 1) % 5 = 0.
            _index = (_index + 1) % vehicleModel.Vehicles.Count;
            Show();
        }

        private void OnPrevious()
        {
            // Count is added before subtracting because C# % keeps the sign of the left operand:
            // with 5 cars, index 0 gives (0 + 5 - 1) % 5 = 4 rather than -1.
            _index = (_index + vehicleModel.Vehicles.Count - 1) % vehicleModel.Vehicles.Count;
            Show();
        }

        private void OnBuy()
        {
            // The car is captured now, so the confirm callback buys this car even if the player
            // pages to another before confirming.
            var car = Car;
            // This runs before any panel field is set, and the only OnConfirm is assigned after
            // it, on the purchase path.
            screenModel.ClearCallbacks();
            screenModel.Icon = "infoIcon";
            screenModel.ButtonLabel = LanguageManager.Instance.GetTextValue("ConfirmButton");
            screenModel.CancelButtonLabel = LanguageManager.Instance.GetTextValue("CancelButton");
            if (!playerModel.HasCash(car.Price))
            {
                screenModel.PanelName = PanelName.NotEnoughCoinWarning;
                screenModel.Title = LanguageManager.Instance.GetTextValue("NotEnoughCoin");
                screenModel.Description = car.Price.ToString();
                dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.InvalidClick);
                dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.AlertPanel);
                return;
            }
            screenModel.PanelName = PanelName.Purchase;
            screenModel.Title = LanguageManager.Instance.GetTextValue("Sure");
            screenModel.Description = car.Name + ": " + car.Price;
            screenModel.OnConfirm = () => Buy(car);
            dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.PurchasePanel);
        }

        private void Buy(VehicleVo car)
        {
            // Cash is checked again when the player confirms. If CashOut returns false, nothing is
            // added and the selection stays as it was.
            if (!playerModel.CashOut(car.Price))
            {
                return;
            }
            playerModel.AddVehicle(new VehicleStateVo(car.Id));
            // The bought car is found again by reference because _index may have moved while the
            // panel was open, and OnSelect reads Car.
            _index = vehicleModel.Vehicles.IndexOf(car);
            // OnSelect saves after AddVehicle, so the new car is part of the saved state.
            OnSelect();
        }

        private void OnSelect()
        {
            // Order matters: the id and the vehicle model change first, then Show refreshes the
            // buttons, and only then do VehicleChanged and SaveGame go out.
            playerModel.SelectedCarId = Car.Id;
            vehicleModel.SetById(Car.Id);
            Show();
            dispatcher.Dispatch(GameEvent.VehicleChanged);
            dispatcher.Dispatch(GameEvent.SaveGame);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(CarShopEvent.Next, OnNext);
            view.dispatcher.RemoveListener(CarShopEvent.Previous, OnPrevious);
            view.dispatcher.RemoveListener(CarShopEvent.Buy, OnBuy);
            view.dispatcher.RemoveListener(CarShopEvent.Select, OnSelect);
        }
    }
}
