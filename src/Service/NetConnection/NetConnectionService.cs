/*
 * Network-connection service: Check reads the device's reachability, so Available and Status
 * follow the network at each check. Init keeps Auto and checks once.
 */
using UnityEngine;

namespace Assets.Scripts.Service.NetConnection
{
    public class NetConnectionService : INetConnectionService
    {
        public void Init(bool auto = false)
        {
            Auto = auto;
            Check();
        }

        public void Check()
        {
            Status = Application.internetReachability == NetworkReachability.NotReachable
                ? NetConnectionStatus.NotReachable
                : NetConnectionStatus.Reachable;
        }

        public bool Auto { get; set; }

        public bool Available { get { return Status == NetConnectionStatus.Reachable; } }
        public NetConnectionStatus Status { get; private set; }
    }
}
