using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the game through the example host with a fresh save and world.</summary>
    public static class Game
    {
        public static void Start()
        {
            World.Clear();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Host.Boot();
        }
    }
}
