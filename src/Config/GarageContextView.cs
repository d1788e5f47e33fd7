/*
 * Creates a GarageContext on Awake, so its bindings start with the scene.
 */
using strange.extensions.context.impl;

namespace Assets.Scripts.Config
{
    public class GarageContextView : ContextView
    {
        private void Awake()
        {
            context = new GarageContext(this);
        }
    }
}
