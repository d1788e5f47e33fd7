/*
 * Ad service started with a server URL, then asked to show ads.
 */
namespace Assets.Scripts.Service.InHouse
{
    public interface IInHouseAdService
    {
        void Init(string serverUrl);
        void Show();
    }
}
