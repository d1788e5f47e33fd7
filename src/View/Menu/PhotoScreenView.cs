/*
 * The photo screen over the garage: share takes the picture, back returns. The buttons become
 * PhotoScreenEvents.
 */
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu
{
    public enum PhotoScreenEvent
    {
        Share,
        Back
    }

    public class PhotoScreenView : EventView
    {
        public void OnShareClick()
        {
            dispatcher.Dispatch(PhotoScreenEvent.Share);
        }

        public void OnBackClick()
        {
            dispatcher.Dispatch(PhotoScreenEvent.Back);
        }
    }
}
