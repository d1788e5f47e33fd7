/*
 * Saves the shared player model through the back-end service whenever GameEvent.SaveGame is
 * dispatched, for example after an ad reward or a camera change.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.BackEnd;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Base
{
    public class SaveCommand : EventCommand
    {
        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IBackEndService backendService { get; set; }

        public override void Execute()
        {
            backendService.SaveGame(playerModel);
        }
    }
}
