using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the game through the example host with a fresh save and world.</summary>
    public static class Game
    {
        public static void Start(bool keepSave = false)
        {
            World.Clear();
            UnityEngine.Analytics.Analytics.Events.Clear();
            Firebase.Analytics.FirebaseAnalytics.Events.Clear();
            if (!keepSave)
            {
                Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            }
            Host.Boot();
        }

        /// <summary>From the garage, opens the level map and plays that level past its loading.</summary>
        public static void Play(int level)
        {
            Host.Run("click GarageScreenView OnPlayClick");
            Host.Run("click Level" + level + " OnClick");
            Host.Wait(5f);
        }

        public static string Label(string name)
        {
            return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>The screen or panel name that the last tracked screen event carries.</summary>
        public static object LastScreen()
        {
            return UnityEngine.Analytics.Analytics.Events.Last(e => e.Name == "Screen").Data["name"];
        }
    }
}
