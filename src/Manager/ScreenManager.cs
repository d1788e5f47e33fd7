/*
 * Swaps full-screen UI prefabs and opens panels over them in response to screen events. The
 * mediator loads each prefab from Resources at GUI/ plus the GameElement name and parents it under
 * the view's screen or panel container. It keeps the screen model's Current and Previous up to
 * date, and resolves Back to Previous. Each screen change first destroys every open panel and the
 * current screen, so panels last only until the next change. The view owns the loading indicator
 * and the level camera, which is switched off for the garage, photo and level screens.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.NetConnection;
using Assets.Scripts.Service.Tracking;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Manager
{
    public class ScreenManager:EventView
    {
        /// <summary>
        /// Optional: both loader methods return without effect when it is unassigned.
        /// </summary>
        public GameObject _loadingIndicator;
        public Camera LevelCamera;
        
        public Transform ScreenContainer; 
        public Transform PanelContainer;

        public void HideLoader()
        {
            if (_loadingIndicator == null)
            {
                return;
            }
            _loadingIndicator.SetActive(false);
        }

        public void ShowLoader()
        {
            if (_loadingIndicator == null)
            {
                return;
            }
            _loadingIndicator.SetActive(true);
            // Sibling index 1 puts the indicator second among its siblings, drawing it above the
            // first child and below any later ones.
            _loadingIndicator.transform.SetSiblingIndex(1);
        }
    }

    public class ScreenManagerMediator : EventMediator
    {
        [Inject]
        public ScreenManager view { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        [Inject]
        public ITrackingService trackingService { get; set; }

        [Inject]
        public INetConnectionService netConnectionService { get; set; }

        /// <summary>
        /// At most one screen instance is tracked at a time. _panels collects every panel opened
        /// since the last screen change so Clean can destroy them together.
        /// </summary>
        private GameObject _currentScreen;
        private List<GameObject> _panels;
        public override void OnRegister()
        {
            dispatcher.AddListener(ScreenEvent.ChangeScreen, OnChangeScreen);
            dispatcher.AddListener(ScreenEvent.OpenPanel, OnOpenPanel);
            dispatcher.AddListener(ScreenEvent.ShowLoader, OnShowLoader);
            dispatcher.AddListener(ScreenEvent.HideLoader, OnHideLoader);
            _panels=new List<GameObject>();

            screenModel.Canvas= gameObject.GetComponent<Canvas>();
        }

        private void OnOpenPanel(IEvent payload)
        {
            if (payload == null)
            {
                return;
            }
            var panelEnum = (GameElement)payload.data;
            CreateNewPanel(panelEnum);
        }

        private void CreateNewPanel(GameElement name)
        {
            // For example, GameElement.ContinuePanel loads GUI/ContinuePanel. An unknown name
            // loads null and no panel opens.
            var panel = Resources.Load<GameObject>("GUI/" + name);
            if (panel==null)
            {
                return;
            }
            var newPanel = MonoBehaviour.Instantiate(panel);
            // Passing false keeps the prefab's local position and size rather than preserving its
            // world placement under the new parent.
            newPanel.transform.SetParent(view.PanelContainer, false);

            newPanel.transform.localScale = Vector3.one;

            _panels.Add(newPanel);

            trackingService.Screen("Panel: "+screenModel.PanelName);
        }

        private void OnShowLoader(IEvent payload)
        {
            view.ShowLoader();
        }

        private void OnHideLoader(IEvent payload)
        {
           view.HideLoader();
        }

        private void OnChangeScreen(IEvent payload)
        {
            if (payload == null)
            {
                return;
            }
            var nextScreen = (GameElement)payload.data;
            // Requesting the screen already shown is ignored, so nothing is destroyed or rebuilt.
            if (screenModel.Current==nextScreen)
            {
                return;
            }

            ChangeScreen(ref nextScreen);
        }

        private void ChangeScreen(ref GameElement next)
        {
            // Back is re-dispatched as a new ChangeScreen event for Previous rather than handled
            // inline, so the same-screen check in OnChangeScreen applies to the target too.
            if (next==GameElement.Back)
            {
                next=screenModel.Previous;
                dispatcher.Dispatch(ScreenEvent.ChangeScreen, next);
                return;
            }

            // Every screen except the continue panel and the fail and pause screens triggers a
            // network connection check before switching.
            if (next != GameElement.ContinuePanel && next != GameElement.FailScreen && next != GameElement.PauseScreen)
            {
                netConnectionService.Check();
            }

            // Clean runs before the new screen loads, so the old screen and panels are gone even
            // if loading then fails.
            Clean();

            CreateNewScreen(next);
        }

        private void CreateNewScreen(GameElement name)
        {
            if (name==GameElement.GarageScreen|| name == GameElement.PhotoScreen || name==GameElement.LevelScreen)
            {
                view.LevelCamera.enabled = false;
            }
            else
            {
                view.LevelCamera.enabled = true;
            }

            if (name==GameElement.LevelScreen)
            {
                // CanvasScaler matches width and height equally (0.5) on the level screen and
                // height alone (1) on every other screen.
                gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;
            }
            else
            {
                gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = 1f;
            }
            try
            {
                var screen = Resources.Load<GameObject>("GUI/"+name);
                // A missing prefab falls back to rebuilding screenModel.Current, which Clean has
                // just destroyed. In that case Current and Previous stay unchanged.
                if (screen==null)
                {
                    var current = screenModel.Current;
                    ChangeScreen(ref current);
                    return;

                }
                var newScreen = Instantiate(screen);
                newScreen.transform.SetParent(view.ScreenContainer, false);

                newScreen.transform.localScale = Vector3.one;

                _currentScreen = newScreen;

                // Previous is not overwritten when leaving the loading screen, so Back never
                // returns to it. For example, Loading → Menu → Garage leaves Previous as Menu.
                if (screenModel.Current!=GameElement.LoadingScreen)
                {
                    screenModel.Previous = screenModel.Current;
                }

                screenModel.Current = name;

                // Because Current now holds the new screen, this keeps the loading screen out of
                // screen tracking.
                if (screenModel.Current!=GameElement.LoadingScreen)
                {
                    trackingService.Screen(screenModel.Current.ToString());
                }
                
            }
            catch (Exception)
            {
                // Any exception in the block is reported, and ChangeScreen is called again with
                // whatever screenModel.Current holds at that moment.
                trackingService.Error("Screen loading error.");
                var current = screenModel.Current;
                ChangeScreen(ref current);
            }
            
        }

        /// <summary>
        /// Hides the loader, destroys every open panel and empties the list, then destroys the
        /// current screen. Unity defers Destroy to the end of the frame.
        /// </summary>
        private void Clean()
        {
            view.HideLoader();
            foreach (var panel in _panels)
            {
                Destroy(panel);
            }
            _panels.Clear();
            Resources.UnloadUnusedAssets();

            if (_currentScreen!=null)
            {
                Destroy(_currentScreen);
            }
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(ScreenEvent.ChangeScreen, OnChangeScreen);
            dispatcher.RemoveListener(ScreenEvent.OpenPanel, OnOpenPanel);
            dispatcher.RemoveListener(ScreenEvent.ShowLoader, OnShowLoader);
            dispatcher.RemoveListener(ScreenEvent.HideLoader, OnHideLoader);
        }
    }
}
