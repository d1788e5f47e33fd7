/*
 * Plays the success screen's reveal as a queue. The StarCount setter and StartAnimation fill a
 * list of objects, and each NextAnimation call advances one entry, playing its Animation or
 * ScoreText counter, then dispatches Completed once the index passes the end. Only StartAnimation
 * calls NextAnimation here. The value setters forward results to the labels, and button clicks
 * become SuccessScreenEvents.
 */
using Assets.Scripts.Core.UI.Animation;
using Assets.Scripts.Event;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Assets.Scripts.View.End
{
    public class SuccessScreenView : EventView
    {
        public Transform StarContainer;

        public GameObject TimeIcon;
        public GameObject CollectedCoinIcon;
        public GameObject TotalCoinIcon;
        public GameObject BonusCoinIcon;
        public GameObject Buttons;
        public GameObject NextLevelButton;
        public Color NoBonusColor;

        public Text TitleLabel;
        public Text TimeLabel;

        public ScoreText TotalCoinLabel;
        public ScoreText CollectedCoinLabel;
        public ScoreText BonusCoinLabel;

        /// <summary>
        /// Playback order: the StarCount setter adds stars before StartAnimation appends the title,
        /// time and coin rows, so the stars play first.
        /// </summary>
        private List<GameObject> _animObjectList = new List<GameObject>();
        /// <summary>
        /// Starts at -1 so the first NextAnimation call moves to index 0.
        /// </summary>
        private int _animIndex = -1;

        public int StarCount
        {
            set
            {
                // Stars are chosen by child index: one star uses child 1, two use children 0 and
                // 1, and three play 0, 2, 1. Any other value, including 0, adds no stars.
                if (value == 1)
                {
                    _animObjectList.Add(StarContainer.GetChild(1).gameObject);
                }
                else if (value == 2)
                {
                    _animObjectList.Add(StarContainer.GetChild(0).gameObject);
                    _animObjectList.Add(StarContainer.GetChild(1).gameObject);
                }
                else if (value == 3)
                {
                    _animObjectList.Add(StarContainer.GetChild(0).gameObject);
                    _animObjectList.Add(StarContainer.GetChild(2).gameObject);
                    _animObjectList.Add(StarContainer.GetChild(1).gameObject);
                }
            }
        }

        public void DisableButtons()
        {
            foreach (Transform button in Buttons.transform)
            {
                // Every direct child of Buttons is expected to carry a Button component.
                button.gameObject.GetComponent<Button>().interactable = false;
            }
        }

        public void EnableButtons()
        {
            foreach (Transform button in Buttons.transform)
            {
                button.gameObject.GetComponent<Button>().interactable = true;
            }
        }

        public void NextAnimation()
        {
            _animIndex++;

            // Three stars plus the eight rows give 11 entries, so the call that reaches index 11
            // dispatches Completed, and so does each later call.
            if (_animObjectList.Count > _animIndex)
            {
                var anim = _animObjectList[_animIndex].GetComponent<Animation>();

                // Plays default animations
                if (anim)
                {
                    anim.Play();
                }
                else
                {
                    var scoreText = _animObjectList[_animIndex].GetComponent<ScoreText>();

                    // An object with neither component plays nothing and dispatches nothing, so
                    // the sequence waits for another NextAnimation call.
                    if (!scoreText)
                    {
                        return;
                    }

                    // The sound event is chosen by GameObject name: only BonusLabel sends
                    // PlaySoundSuccess, and every other counter sends PlaySoundFail.
                    dispatcher.Dispatch(scoreText.name == "BonusLabel" ? SuccessScreenEvent.PlaySoundSuccess : SuccessScreenEvent.PlaySoundFail);

                    scoreText.Play();
                }
            }
            else
            {
                dispatcher.Dispatch(SuccessScreenEvent.Completed);
            }
        }

        public void StartAnimation()
        {
            // Each icon is followed by its counter, and the total coins come last.
            _animObjectList.Add(TitleLabel.gameObject);

            _animObjectList.Add(TimeIcon);

            _animObjectList.Add(CollectedCoinIcon);
            _animObjectList.Add(CollectedCoinLabel.gameObject);

            _animObjectList.Add(BonusCoinIcon);
            _animObjectList.Add(BonusCoinLabel.gameObject);

            _animObjectList.Add(TotalCoinIcon);
            _animObjectList.Add(TotalCoinLabel.gameObject);

            NextAnimation();
        }

        public void Dispose()
        {
            // Call only at teardown, because StarCount, StartAnimation and NextAnimation all use
            // the list.
            _animObjectList.Clear();
            _animObjectList = null;
        }

        #region Value Setter

        public string Title
        {
            set
            {
                TitleLabel.text = value;
            }
        }

        public string Time
        {
            set
            {
                TimeLabel.text = value;
            }
        }

        public int TotalCoin
        {
            set
            {
                TotalCoinLabel.Value = value;
            }
        }

        public int CollectedCoin
        {
            set
            {
                CollectedCoinLabel.Value = value;
            }
        }

        public int BonusCoin
        {
            set
            {
                BonusCoinLabel.Value = value;
            }
        }

        #endregion

        #region Button Events

        public void OnRetryClick()
        {
            dispatcher.Dispatch(SuccessScreenEvent.Retry);
        }

        public void OnNextLevelClick()
        {
            dispatcher.Dispatch(SuccessScreenEvent.NextLevel);
        }

        public void OnMenuMenuClick()
        {
            dispatcher.Dispatch(SuccessScreenEvent.MainMenu);
        }

        public void OnShareClick()
        {
            dispatcher.Dispatch(SuccessScreenEvent.Share);
        }

        #endregion
    }
}
