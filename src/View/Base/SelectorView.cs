/*
 * A setting picked from a list by stepping through it: its label shows the choice, and the next
 * button becomes Next.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Assets.Scripts.View.Base
{
    public enum SelectorEvent
    {
        Next
    }

    public class SelectorView : EventView
    {
        public Text Label;

        public void OnNextClick()
        {
            dispatcher.Dispatch(SelectorEvent.Next);
        }
    }
}
