/*
 * Links the level-map route view to the level and player models. On registration it either
 * animates the route up to the player's last level, when UnlockLevel is set, or shows it at once.
 * It then turns the view's AnimationEnd event into a game-wide LevelUnlocked event.
 */
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Entity
{
    public class RouteLineMediator:EventMediator
    {
        [Inject]
        public RouteLineView view { get; set; }
        [Inject]
        public ILevelModel levelModel { get; set; }
        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            view.dispatcher.AddListener(RouteLineViewEvent.AnimationEnd,OnAnimationEnd);

            // Only the animated path leads to LevelUnlocked, because only MoveTo ends by
            // dispatching AnimationEnd.
            if (levelModel.UnlockLevel)
            {
                view.MoveTo(playerModel.LastLevelIndex);
            }
            else
            {
                view.JumpTo(playerModel.LastLevelIndex);
            }
        }

        private void OnAnimationEnd(strange.extensions.dispatcher.eventdispatcher.api.IEvent payload)
        {
            dispatcher.Dispatch(Event.GameEvent.LevelUnlocked);
        }

        public override void OnRemove()
        {
            view.Dispose();
            view.dispatcher.RemoveListener(RouteLineViewEvent.AnimationEnd,OnAnimationEnd);
        }
    }
}
