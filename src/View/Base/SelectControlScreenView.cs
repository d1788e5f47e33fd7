/*
 * The choice of the driving controls: each button becomes Select with its ControlType; back
 * becomes Back.
 */
using Assets.Scripts.Enum;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Base
{
    public enum SelectControlScreenEvent
    {
        Select,
        Back
    }

    public class SelectControlScreenView : EventView
    {
        public void OnTypeAClick()
        {
            dispatcher.Dispatch(SelectControlScreenEvent.Select, ControlType.A);
        }

        public void OnTypeBClick()
        {
            dispatcher.Dispatch(SelectControlScreenEvent.Select, ControlType.B);
        }

        public void OnBackClick()
        {
            dispatcher.Dispatch(SelectControlScreenEvent.Back);
        }
    }
}
