/*
 * Creates a MainContext on Awake, starting the main bindings with the scene.
 */
using strange.extensions.context.impl;

namespace Assets.Scripts.Config
{
    public class MainContextView : ContextView
    {
        private void Awake()
        {
            context = new MainContext(this);
        }
    }
}
