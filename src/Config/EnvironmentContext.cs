/*
 * Sets up the StrangeIoC context for an environment scene: FailPlane views get their mediator, and
 * InitEnvironmentCommand runs when the context starts.
 */
using Assets.Scripts.Entity;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Assets.Scripts.Controller.Init;

namespace Assets.Scripts.Config
{
    public class EnvironmentContext : MVCSContext
    {
        //Constructor
        public EnvironmentContext(MonoBehaviour view) : base(view) { }
        public EnvironmentContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

        protected override void mapBindings()
        {
            base.mapBindings();
            mediationBinder.Bind<FailPlane>().To<FailPlaneMediator>();
            // Without Once, this binding stays in place after the first START instead of being
            // removed.
            commandBinder.Bind(ContextEvent.START).To<InitEnvironmentCommand>();
        }
    }
}
