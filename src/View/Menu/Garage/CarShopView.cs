/*
 * The car shop: the car on show with its name and price, the buy button for a car not owned and
 * the select button for an owned one. The buttons become CarShopEvents.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.View.Menu.Garage
{
    public enum CarShopEvent
    {
        Next,
        Previous,
        Buy,
        Select
    }

    public class CarShopView : EventView
    {
        public Text NameLabel;
        public Text PriceLabel;
        public GameObject BuyButton;
        public GameObject SelectButton;

        public void OnNextClick()
        {
            dispatcher.Dispatch(CarShopEvent.Next);
        }

        public void OnPreviousClick()
        {
            dispatcher.Dispatch(CarShopEvent.Previous);
        }

        public void OnBuyClick()
        {
            dispatcher.Dispatch(CarShopEvent.Buy);
        }

        public void OnSelectClick()
        {
            dispatcher.Dispatch(CarShopEvent.Select);
        }
    }
}
