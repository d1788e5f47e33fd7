/*
 * Scene layers: LoadLevelCommand loads the environment into Background and the level into Middle.
 */
namespace Assets.Scripts.Enum
{
    public enum SceneLayer
    {
        Background,
        Middle
    }
}
