/*
 * Tracker that writes each call to the Unity log.
 */
using UnityEngine;

namespace Assets.Scripts.Service.Tracking
{
    public class UnityTrackingService : ITrackingService
    {
        public void Earn(string source, string currency, float price) { Debug.Log("Earn " + source + " " + currency + " " + price); }
        public void Purchase(string item, string currency, float price) { Debug.Log("Purchase " + item + " " + currency + " " + price); }
        public void Transaction(string product, string currency, float price, string receipt, string signature) { Debug.Log("Transaction " + product + " " + currency + " " + price); }
        public void Screen(string name) { Debug.Log("Screen " + name); }
        public void Event(string category, string action, string label, int value) { Debug.Log("Event " + category + " " + action + " " + label + " " + value); }
        public void Event(string category, string action, string label) { Debug.Log("Event " + category + " " + action + " " + label); }
        public void Event(string category, string action) { Debug.Log("Event " + category + " " + action); }
        public void Error(string name) { Debug.Log("Error " + name); }
    }
}
