/*
 * The garage screen: the player's coins, the car shop, and the buttons to play, take a photo, open
 * the settings and watch an ad for coins, which become GarageScreenEvents.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.View.Menu.Garage
{
    public enum GarageScreenEvent
    {
        Play,
        Photo,
        Settings,
        FreeCoins
    }

    public class GarageScreenView : EventView
    {
        public Text CoinLabel;
        public GameObject CarShop;

        public void OnPlayClick()
        {
            dispatcher.Dispatch(GarageScreenEvent.Play);
        }

        public void OnPhotoClick()
        {
            dispatcher.Dispatch(GarageScreenEvent.Photo);
        }

        public void OnSettingsClick()
        {
            dispatcher.Dispatch(GarageScreenEvent.Settings);
        }

        public void OnFreeCoinsClick()
        {
            dispatcher.Dispatch(GarageScreenEvent.FreeCoins);
        }
    }
}
