/*
 * Shows HUD values and turns button clicks and the Escape key into HudScreenEvents for
 * HudScreenMediator. The setters write straight to labels. Time formats seconds as mm:ss.fff, and
 * Level puts the localized "Level" text before the number. Type shows only the control-scheme
 * child that matches the type. CollectedCoin plays its animation on every change after the first.
 */
using System.Text;
using Assets.Scripts.Config;
using Assets.Scripts.Enum;
using SmartLocalization;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.View.Game
{
    public class HudScreenView : EventView
    {
        public Transform ControlsContainer;

        public Text CoinLabel;
        public Text CollectedCoinLabel;
        public Text LevelLabel;
        public Text TimeLabel;
        public Text CounterLabel;

        public ControlType Type
        {
            set
            {
                foreach (Transform child in ControlsContainer)
                {
                    child.gameObject.SetActive(false);
                }

                // Looks for the child named "Type" followed by the enum value's name; if none
                // exists, FindChild returns null and this line throws.
                ControlsContainer.FindChild("Type" + value).gameObject.SetActive(true);
            }
        }

        public int Coin
        {
            set
            {
                CoinLabel.text = value.ToString();
            }
        }

        public string CollectedCoin
        {
            set
            {
                CollectedCoinLabel.text = value;

                // The first assignment is the mediator's initial fill on register, so it updates
                // the label without animating.
                if (!_isInited)
                {
                    _isInited = true;
                }
                else
                {
                    _collectedCoinAnimation.Play();
                }
            }
        }

        public float Time
        {
            set
            {
                // Example: 75.25 gives minutes 1, seconds 15 and milliseconds 250, shown as
                // "01:15.250". Times of 100 minutes or more show more than two minute digits.
                _minutes = (int)(value / 60f);
                _seconds = (int)(value % 60f);
                _miliseconds = (int)((value % 60f - _seconds) * 1000f);

                // The one builder is cleared and reused, since this setter runs every frame while
                // the race is Playing.
                _builder.Remove(0, _builder.Length);
                _builder.Append(_minutes.ToString("00"));
                _builder.Append(":");
                _builder.Append(_seconds.ToString("00"));
                _builder.Append(".");
                _builder.Append(_miliseconds.ToString("000"));

                TimeLabel.text = _builder.ToString();
            }
        }

        public int Level
        {
            set
            {
                LevelLabel.text = LanguageManager.Instance.GetTextValue("Level") + " " + value;
            }
        }

        private int _minutes;
        private int _seconds;
        private int _miliseconds;

        private readonly StringBuilder _builder = new StringBuilder();

        private Animation _collectedCoinAnimation;
        private bool _isInited;

        protected override void Awake()
        {
            base.Awake();

            _collectedCoinAnimation = CollectedCoinLabel.gameObject.GetComponent<Animation>();
        }

        public void OnChangeCameraClick()
        {
            dispatcher.Dispatch(HudScreenEvent.ChangeCamera);
        }

        public void OnPauseClick()
        {
            dispatcher.Dispatch(HudScreenEvent.Pause);
        }

        public void OnSettingsClick()
        {
            dispatcher.Dispatch(HudScreenEvent.Settings);
        }

        [JetBrains.Annotations.UsedImplicitly]
        private void Update()
        {
            // On Android the back button arrives as Escape, so it also opens the pause menu.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                dispatcher.Dispatch(HudScreenEvent.Pause);
            }
        }
    }
}
