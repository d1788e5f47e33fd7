/*
 * Plain stand-in for Unity Analytics: custom events are kept in a list and written to the log.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<(string Name, IDictionary<string, object> Data)> Events = new List<(string, IDictionary<string, object>)>();

        public static void CustomEvent(string name, IDictionary<string, object> data)
        {
            Events.Add((name, data));
            Debug.Log("Analytics event " + name + ": " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
