/*
 * Result of the last reachability check kept by NetConnectionService.
 */
namespace Assets.Scripts.Service.NetConnection
{
    public enum NetConnectionStatus
    {
        NotReachable,
        Reachable
    }
}
