/*
 * Adds game-specific analytics on top of TrackingService. The inherited methods still reach both
 * trackers, but Level and Duration call Firebase Analytics directly. The three Level overloads all
 * log an event named Level and differ only in how many parameters they attach: always index and
 * result, then reason, then piece index.
 */
using System.Collections.Generic;
using Firebase.Analytics;

namespace Assets.Scripts.Service.Tracking
{
    public class ProjectTrackingService : TrackingService, IProjectTrackingService
    {
        public void Level(int index, string result, string reason, int pieceIndex)
        {
            var parameters = new List<Parameter>
            {
                new Parameter("Index", index),
                new Parameter("Result", result),
                new Parameter("Reason", reason),
                new Parameter("Piece", pieceIndex)
            };

            FirebaseAnalytics.LogEvent("Level", parameters.ToArray());
        }

        public void Level(int index, string result, string reason)
        {
            var parameters = new List<Parameter>
            {
                new Parameter("Index", index),
                new Parameter("Result", result),
                new Parameter("Reason", reason)
            };

            FirebaseAnalytics.LogEvent("Level", parameters.ToArray());
        }

        public void Level(int index, string result)
        {
            var parameters = new List<Parameter>
            {
                new Parameter("Index", index),
                new Parameter("Result", result)
            };

            FirebaseAnalytics.LogEvent("Level", parameters.ToArray());
        }

        public void Duration(int index, float duration)
        {
            // Duration is logged as a float parameter beside the integer level index, under its
            // own event name.
            var parameters = new List<Parameter> {new Parameter("Index", index), new Parameter("Duration", duration)};

            FirebaseAnalytics.LogEvent("Duration", parameters.ToArray());
        }
    }
}
