/*
 * Takes the screen's picture and shares it with the store link; back returns to the garage screen.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Service.Share;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Menu
{
    public class PhotoScreenMediator : EventMediator
    {
        [Inject]
        public PhotoScreenView view { get; set; }

        [Inject]
        public IShareService shareService { get; set; }

        public override void OnRegister()
        {
            view.dispatcher.AddListener(PhotoScreenEvent.Share, OnShare);
            view.dispatcher.AddListener(PhotoScreenEvent.Back, OnBack);
        }

        private void OnShare()
        {
            // The texture is sized to the full screen, so the picture covers everything currently
            // drawn.
            var picture = new Texture2D(Screen.width, Screen.height);
            // ReadPixels copies from the active render target into the texture. Apply then uploads
            // the copied pixels, so the texture holds the picture when it is shared.
            picture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            picture.Apply();
            // The store address is built from the app's bundle identifier and passed as both the
            // first and the third argument to Share.
            var storeUrl = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
            shareService.Share(storeUrl, picture, storeUrl);
        }

        private void OnBack()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.GarageScreen);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(PhotoScreenEvent.Share, OnShare);
            view.dispatcher.RemoveListener(PhotoScreenEvent.Back, OnBack);
        }
    }
}
