/*
 * A level above the player's last open level is locked and its click does nothing; an open level
 * shows the stars of its result, and its click makes it the current level and loads it. A level
 * just unlocked shows its lock until the route line reaches it (LevelUnlocked).
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Level
{
    public class LevelButtonMediator : EventMediator
    {
        [Inject]
        public LevelButtonView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        private bool Locked
        {
            get { return view.Index > playerModel.LastLevelIndex; }
        }

        public override void OnRegister()
        {
            view.Label.text = view.Index.ToString();
            view.Lock.SetActive(Locked || levelModel.UnlockLevel && view.Index == playerModel.LastLevelIndex);
            view.StarCount = playerModel.Results.Count >= view.Index ? playerModel.Results[view.Index - 1].StarCount : 0;
            view.dispatcher.AddListener(LevelButtonEvent.Click, OnClick);
            dispatcher.AddListener(GameEvent.LevelUnlocked, OnLevelUnlocked);
        }

        private void OnLevelUnlocked()
        {
            levelModel.UnlockLevel = false;
            view.Lock.SetActive(Locked);
        }

        private void OnClick()
        {
            if (Locked)
            {
                return;
            }
            levelModel.CurrentLevelIndex = view.Index;
            dispatcher.Dispatch(GameEvent.LoadLevel);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(LevelButtonEvent.Click, OnClick);
            dispatcher.RemoveListener(GameEvent.LevelUnlocked, OnLevelUnlocked);
        }
    }
}
