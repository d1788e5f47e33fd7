/*
 * The level map's screen over the map: the player's coins, and the back and settings buttons,
 * which become LevelScreenEvents.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Assets.Scripts.View.Menu.Level
{
    public enum LevelScreenEvent
    {
        Back,
        Settings
    }

    public class LevelScreenView : EventView
    {
        public Text CoinLabel;

        public void OnBackClick()
        {
            dispatcher.Dispatch(LevelScreenEvent.Back);
        }

        public void OnSettingsClick()
        {
            dispatcher.Dispatch(LevelScreenEvent.Settings);
        }
    }
}
