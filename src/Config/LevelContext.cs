/*
 * Sets up the context for a playable level. It attaches mediators to level entities such as the
 * finish point, coins, road, car lights and checkpoints, and maps in-level game events to their
 * commands. MainContext bridges every GameEvent value across contexts, so a Pause, Retry or
 * ChangeCamera dispatched from a view in another context also reaches these bindings.
 */
using Assets.Scripts.Entity;
using Assets.Scripts.Event;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using Assets.Scripts.Controller.Init;
using Assets.Scripts.Controller.Game;
using UnityEngine;

namespace Assets.Scripts.Config
{
    public class LevelContext : MVCSContext
    {
        //Constructor
        public LevelContext(MonoBehaviour view) : base(view) { }
        public LevelContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

        protected override void mapBindings()
        {
            base.mapBindings();

            mediationBinder.Bind<LevelView>().To<LevelMediator>();
            mediationBinder.Bind<FinishPoint>().To<FinishPointMediator>();
            mediationBinder.Bind<CoinView>().To<CoinMediator>();
            mediationBinder.Bind<Road>().To<RoadMediator>();
            mediationBinder.Bind<CarLights>().To<CarLightsMediator>();
            mediationBinder.Bind<CheckPoint>().To<CheckPointMediator>();

            // START has no Once here, so the binding remains after the level initializes.
            commandBinder.Bind(ContextEvent.START).To<InitLevelCommand>();
            commandBinder.Bind(GameEvent.Pause).To<PauseCommand>();
            commandBinder.Bind(GameEvent.Resume).To<ResumeCommand>();
            commandBinder.Bind(GameEvent.Retry).To<RetryCommand>();
            commandBinder.Bind(GameEvent.Failed).To<FailedCommand>();
            commandBinder.Bind(GameEvent.Success).To<SuccessCommand>();
            // AdClosedCommand also dispatches CheckPoint after a checkpoint reward ad, and that
            // event is handled here.
            commandBinder.Bind(GameEvent.CheckPoint).To<CheckPointCommand>();
            commandBinder.Bind(GameEvent.ChangeCamera).To<ChangeCameraCommand>();
        }
    }
}
