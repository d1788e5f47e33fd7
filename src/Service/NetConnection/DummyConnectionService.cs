/*
 * Network-connection service whose Init and Check do nothing: Status always reports Reachable,
 * Auto is only stored, and Available keeps its default false since nothing here sets it.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace Assets.Scripts.Service.NetConnection
{
    public class DummyConnectionService : INetConnectionService
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        public void Init(bool auto = false)
        {
        }

        public void Check()
        {
        }

        public bool Auto { get; set; }

        public bool Available { get; private set; }
        public NetConnectionStatus Status { get { return NetConnectionStatus.Reachable; } }
    }
}
