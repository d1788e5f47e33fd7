/*
 * Network check, where Available reflects the most recent Check.
 */
namespace Assets.Scripts.Service.NetConnection
{
    public interface INetConnectionService
    {
        bool Available { get; }
        void Init(bool auto = false);
        void Check();
    }
}
