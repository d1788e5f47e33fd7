/*
 * Save back end: a template for new players, login, load, typed read and save.
 */
using Assets.Scripts.Model;

namespace Assets.Scripts.Service.BackEnd
{
    public interface IBackEndService
    {
        void SetTemplate(IPlayerModel template);
        void Login();
        void LoadData();
        T GetData<T>();
        void SaveGame(IPlayerModel player);
    }
}
