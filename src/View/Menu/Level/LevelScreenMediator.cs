/*
 * Shows the coins; back returns to the garage, settings opens the settings screen.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Level
{
    public class LevelScreenMediator : EventMediator
    {
        [Inject]
        public LevelScreenView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            // The coin label is set once. With no CoinChanged listener, it stays fixed while this
            // screen is shown.
            view.CoinLabel.text = playerModel.Coin.ToString();
            view.dispatcher.AddListener(LevelScreenEvent.Back, OnBack);
            view.dispatcher.AddListener(LevelScreenEvent.Settings, OnSettings);
        }

        private void OnBack()
        {
            // Back asks for LoadGarage rather than changing the screen directly.
            dispatcher.Dispatch(GameEvent.LoadGarage);
        }

        private void OnSettings()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.SettingsScreen);
        }

        public override void OnRemove()
        {
            // Removes the same two view listeners added in OnRegister.
            view.dispatcher.RemoveListener(LevelScreenEvent.Back, OnBack);
            view.dispatcher.RemoveListener(LevelScreenEvent.Settings, OnSettings);
        }
    }
}
