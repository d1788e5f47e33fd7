/*
 * Sets up the route scene's context: the route camera, level buttons and route line get their
 * mediators, and InitRouteCommand runs once on START.
 */
using Assets.Scripts.Entity;
using Assets.Scripts.View.Menu.Level;
using Assets.Scripts.Controller.Init;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Scripts.Config
{
    public class RouteContext : MVCSContext
    {
        //Constructor
        public RouteContext(MonoBehaviour view) : base(view) { }
        public RouteContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

        protected override void mapBindings()
        {
            base.mapBindings();

            mediationBinder.Bind<RouteCamera>().To<RouteCameraMediator>();
            // LevelButtonView is also bound in MainContext, but each context mediates the views
            // under its own root, so buttons in this scene get their LevelButtonMediator from
            // here.
            mediationBinder.Bind<LevelButtonView>().To<LevelButtonMediator>();
            mediationBinder.Bind<RouteLineView>().To<RouteLineMediator>();

            commandBinder.Bind(ContextEvent.START).To<InitRouteCommand>().Once();
        }


    }
}
