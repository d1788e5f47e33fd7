/*
 * Creates an EnvironmentContext on Awake, so its bindings start with the scene.
 */
using strange.extensions.context.impl;

namespace Assets.Scripts.Config
{
    public class EnvironmentContextView : ContextView
    {
        private void Awake()
        {
            context = new EnvironmentContext(this);
        }
    }
}
