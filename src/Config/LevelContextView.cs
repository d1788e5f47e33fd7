/*
 * Creates a LevelContext on Awake, starting the level's bindings with the scene.
 */
using strange.extensions.context.impl;

namespace Assets.Scripts.Config
{
    public class LevelContextView : ContextView
    {
        private void Awake()
        {
            context = new LevelContext(this);
        }
    }
}
