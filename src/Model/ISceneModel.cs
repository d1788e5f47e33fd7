/*
 * Scene loading by layer. Before loading into Middle and Background, LoadLevelCommand clears
 * CarLoaded, and it clears EnvironmentLoaded only when LastEnvironment changes.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.View.Menu;

namespace Assets.Scripts.Model
{
    public interface ISceneModel
    {
        bool EnvironmentLoaded { get; set; }
        bool CarLoaded { get; set; }
        bool GarageLoaded { get; }
        ShopType GarageShopType { get; set; }
        string LastEnvironment { get; set; }
        void LoadScene(string name, SceneLayer layer);
        void Clear(SceneLayer layer);
    }
}
