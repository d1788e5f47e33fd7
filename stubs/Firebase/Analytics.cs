/*
 * Plain stand-in for Firebase Analytics: logged events are kept in a list and written to the log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;

        public Parameter(string name, long value) { Name = name; Value = value; }
        public Parameter(string name, double value) { Name = name; Value = value; }
        public Parameter(string name, string value) { Name = name; Value = value; }

        public override string ToString() => Name + "=" + Value;
    }

    public static class FirebaseAnalytics
    {
        public static readonly List<(string Name, Parameter[] Parameters)> Events = new List<(string, Parameter[])>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            // Names go unchecked here, while Firebase drops an event whose name breaks its naming
            // rules.
            Events.Add((name, parameters));
            Debug.Log("Firebase event " + name + ": " + string.Join(", ", parameters.Select(p => p.ToString())));
        }
    }
}
