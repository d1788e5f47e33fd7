/*
 * Creates a RouteContext on Awake, starting the map's bindings with the scene.
 */
using strange.extensions.context.impl;

namespace Assets.Scripts.Config
{
    public class RouteContextView : ContextView
    {
        private void Awake()
        {
            context = new RouteContext(this);
        }
    }
}
