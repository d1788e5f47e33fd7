/*
 * A level's button on the level map: its number, the lock over a level not yet open and the stars
 * of its best result (the first StarCount children of Stars are shown). The click becomes Click.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.View.Menu.Level
{
    public enum LevelButtonEvent
    {
        Click
    }

    public class LevelButtonView : EventView
    {
        public int Index;
        public Text Label;
        public GameObject Lock;
        public Transform Stars;

        public int StarCount
        {
            set
            {
                for (var i = 0; i < Stars.childCount; i++)
                {
                    Stars.GetChild(i).gameObject.SetActive(i < value);
                }
            }
        }

        public void OnClick()
        {
            dispatcher.Dispatch(LevelButtonEvent.Click);
        }
    }
}
