/*
 * Analytics contract implemented by the Firebase and Unity trackers. It covers currency earned and
 * spent, transactions, screens, errors, and free-form events that carry one to three details under
 * a category.
 */
namespace Assets.Scripts.Service.Tracking
{
    public interface ITrackingService
    {
        void Earn(string source, string currency, float price);
        void Purchase(string item, string currency, float price);
        void Transaction(string product, string currency, float price, string receipt, string signature);
        void Screen(string name);
        void Event(string category, string action, string label, int value);
        void Event(string category, string action, string label);
        void Event(string category, string action);
        void Error(string name);
    }
}
