/*
 * Sets up the garage scene's context: Garage and CarLights views get their mediators, and
 * InitGarageCommand runs on START.
 */
using Assets.Scripts.Entity;
using Assets.Scripts.Controller.Init;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;

namespace Assets.Scripts.Config
{
    public class GarageContext : MVCSContext
    {
        //Constructor
        public GarageContext(MonoBehaviour view) : base(view) { }
        public GarageContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

        protected override void mapBindings()
        {
            base.mapBindings();
            mediationBinder.Bind<Garage>().To<GarageMediator>();
            mediationBinder.Bind<CarLights>().To<CarLightsMediator>();
            // Once removes this binding after its first START, so InitGarageCommand runs a single
            // time through this context's command binder.
            commandBinder.Bind(ContextEvent.START)
               .To<InitGarageCommand>()
               .Once();
        }
    }
}
