/*
 * Tracker that passes each call to Unity Analytics as a custom event.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace Assets.Scripts.Service.Tracking
{
    /// <summary>
    /// Parameter keys here are lower case, unlike the Firebase tracker. Transaction likewise drops
    /// receipt and signature.
    /// </summary>
    public class UnityTrackingService : ITrackingService
    {
        public void Earn(string source, string currency, float price) { Send("Earn", "source", source, "currency", currency, "price", price); }
        public void Purchase(string item, string currency, float price) { Send("Purchase", "item", item, "currency", currency, "price", price); }
        public void Transaction(string product, string currency, float price, string receipt, string signature) { Send("Transaction", "product", product, "currency", currency, "price", price); }
        public void Screen(string name) { Send("Screen", "name", name); }
        public void Event(string category, string action, string label, int value) { Send(category, "action", action, "label", label, "value", value); }
        public void Event(string category, string action, string label) { Send(category, "action", action, "label", label); }
        public void Event(string category, string action) { Send(category, "action", action); }
        public void Error(string name) { Send("Error", "name", name); }

        /// <summary>
        /// The arguments alternate key and value. For example, Send("Screen", "name", "Menu") sends
        /// the data {name: Menu}.
        /// </summary>
        private static void Send(string name, params object[] pairs)
        {
            var data = new Dictionary<string, object>();
            // The loop steps by two over the pairs. Keys must be strings at even positions. An odd
            // count reads past the end and throws, and a repeated key keeps the later value.
            for (var i = 0; i < pairs.Length; i += 2)
            {
                data[(string)pairs[i]] = pairs[i + 1];
            }
            Analytics.CustomEvent(name, data);
        }
    }
}
