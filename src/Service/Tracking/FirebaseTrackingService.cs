/*
 * Tracker that sends each call to Firebase Analytics as an event with its arguments as parameters.
 */
using Firebase.Analytics;

namespace Assets.Scripts.Service.Tracking
{
    /// <summary>
    /// Each call becomes one Firebase Analytics event. Earn, Purchase, Transaction, Screen and
    /// Error use fixed event names. Event uses its category string as the event name exactly as
    /// given.
    /// </summary>
    public class FirebaseTrackingService : ITrackingService
    {
        public void Earn(string source, string currency, float price)
        {
            FirebaseAnalytics.LogEvent("Earn", new Parameter("Source", source), new Parameter("Currency", currency), new Parameter("Price", price));
        }

        public void Purchase(string item, string currency, float price)
        {
            FirebaseAnalytics.LogEvent("Purchase", new Parameter("Item", item), new Parameter("Currency", currency), new Parameter("Price", price));
        }

        public void Transaction(string product, string currency, float price, string receipt, string signature)
        {
            // Only product, currency and price are logged; receipt and signature are not passed to
            // the event.
            FirebaseAnalytics.LogEvent("Transaction", new Parameter("Product", product), new Parameter("Currency", currency), new Parameter("Price", price));
        }

        public void Screen(string name)
        {
            FirebaseAnalytics.LogEvent("Screen", new Parameter("Name", name));
        }

        /// <summary>
        /// The overloads differ only in how many parameters they attach. Example: Event("Ad",
        /// "Show", "Banner", 2) logs the event Ad with Action Show, Label Banner and Value 2, the
        /// value going as an integer parameter.
        /// </summary>
        public void Event(string category, string action, string label, int value)
        {
            FirebaseAnalytics.LogEvent(category, new Parameter("Action", action), new Parameter("Label", label), new Parameter("Value", value));
        }

        public void Event(string category, string action, string label)
        {
            FirebaseAnalytics.LogEvent(category, new Parameter("Action", action), new Parameter("Label", label));
        }

        /// <summary>
        /// With only an action, the event carries a single Action parameter and no Label or Value.
        /// </summary>
        public void Event(string category, string action)
        {
            FirebaseAnalytics.LogEvent(category, new Parameter("Action", action));
        }

        public void Error(string name)
        {
            FirebaseAnalytics.LogEvent("Error", new Parameter("Name", name));
        }
    }
}
