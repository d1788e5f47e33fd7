using System.IO;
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
            if (!keepSave)
            {
                Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            }
            Host.Boot();
        }

        public static string Label(string name)
        {
            return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
        }
    }
}
