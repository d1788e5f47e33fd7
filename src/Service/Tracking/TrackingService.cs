/*
 * Fans each tracking call out to a fixed pair of trackers, a UnityTrackingService and a
 * FirebaseTrackingService, so callers hold a single ITrackingService. OnPostConstruct builds the
 * array once StrangeIoC has finished injecting, and every public method loops over it in order,
 * passing its arguments through unchanged. The calls run one after another with no catching, so an
 * exception from the first tracker keeps the second from receiving that event.
 */
namespace Assets.Scripts.Service.Tracking
{
    public class TrackingService : ITrackingService
    {
        private ITrackingService[] _services;

        /// <summary>
        /// The array exists only after this runs, so a method called before injection completes
        /// would find _services null.
        /// </summary>
        [PostConstruct]
        public void OnPostConstruct()
        {
            // The order here is the order in which every call reaches the trackers.
            _services = new ITrackingService[2];
            _services[0] = new UnityTrackingService();
            _services[1] = new FirebaseTrackingService();
        }

        public void Earn(string source, string currency, float price)
        {
            foreach (var service in _services)
            {
                service.Earn(source, currency, price);
            }
        }

        public void Purchase(string item, string currency, float price)
        {
            foreach (var service in _services)
            {
                service.Purchase(item, currency, price);
            }
        }

        public void Transaction(string product, string currency, float price, string receipt, string signature)
        {
            foreach (var service in _services)
            {
                service.Transaction(product, currency, price, receipt, signature);
            }
        }

        public void Screen(string name)
        {
            foreach (var service in _services)
            {
                service.Screen(name);
            }
        }

        public void Event(string category, string action, string label, int value)
        {
            foreach (var service in _services)
            {
                service.Event(category, action, label, value);
            }
        }

        public void Event(string category, string action, string label)
        {
            foreach (var service in _services)
            {
                service.Event(category, action, label);
            }
        }

        public void Event(string category, string action)
        {
            foreach (var service in _services)
            {
                service.Event(category, action);
            }
        }

        public void Error(string name)
        {
            foreach (var service in _services)
            {
                service.Error(name);
            }
        }
    }
}
