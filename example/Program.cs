// Example host: plays Unity's part for the game's scripts and no more. It boots the root objects
// of the boot scene, runs the frame loop, serves the scenes (Scenes/*.prefab) and asset bundles
// (Bundles/<name>.prefab; any other bundle is empty) that the game asks for, starts the in-house ad
// server stand-in on the Ads folder at the URL that Settings.txt names (InHouseAdServerUrl), and
// reads a player's actions from standard input, one a line:
//   click <View> <Method> [number]   call a public method of a view on screen
//   click <Object> <Method> [number] the same on the view of the named object (e.g. Level2)
//   click <View> <Method> <x> <y>    a pointer method with the pointer at that screen position
//   key <W|S|A|D|Space|Escape> down|up
//   tilt <x> <y> <z>                 the device's tilt (Input.acceleration)
//   touch <Object>                   the car drives into that object's trigger
//   wait <seconds>                   time passes
//   look                             print the active objects and their texts
//   offline | online                 the device's network
// What the game logs is printed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Config;
using InHouseAdServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    private static readonly string Root = AppContext.BaseDirectory;

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Boot()
    {
        AppDomain.CurrentDomain.Load("Assets.Scripts");
        var settings = File.ReadAllLines(Path.Combine(Root, "Settings.txt")).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        GameConfig.InHouseAdServerUrl = settings["InHouseAdServerUrl"];
        AdServer.Start(GameConfig.InHouseAdServerUrl, Path.Combine(Root, "Ads"));
        foreach (var file in Directory.GetFiles(Path.Combine(Root, "Scenes"), "*.prefab"))
        {
            var lines = File.ReadAllLines(file);
            SceneManager.Builders[Path.GetFileNameWithoutExtension(file)] = () => Object.Instantiate(Prefab.Parse(lines));
        }
        AssetBundle.Provider = name =>
        {
            var bundle = new AssetBundle();
            var file = Path.Combine(Root, "Bundles", name + ".prefab");
            if (File.Exists(file)) bundle.Assets.Add(Prefab.Parse(File.ReadAllLines(file)));
            return bundle;
        };
        SceneManager.LoadScene("Main", LoadSceneMode.Additive);
        Wait(1f);
    }

    public static void Wait(float seconds)
    {
        for (var t = 0f; t < seconds; t += 1f / 30f) World.Frame(1f / 30f);
    }

    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        switch (words[0])
        {
            case "click":
                var view = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == words[1])
                    ?? GameObject.Find(words[1])?.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(words[2]) != null);
                var method = view?.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public);
                if (method == null) return "No " + words[1] + "." + words[2] + " on screen";
                method.Invoke(view, method.GetParameters().Select(p => p.ParameterType == typeof(PointerEventData)
                    ? new PointerEventData { position = words.Length > 4 ? new Vector2(float.Parse(words[3]), float.Parse(words[4])) : Vector2.zero }
                    : (object)float.Parse(words[3])).ToArray());
                break;
            case "key":
                Input.SetKey(Enum.Parse<KeyCode>(words[1]), words[2] == "down");
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "touch":
                var target = GameObject.Find(words[1]);
                var car = GameObject.FindGameObjectWithTag("Player");
                if (target == null || car == null) return "No " + words[1] + " or no car";
                foreach (var c in target.GetComponents<Component>()) World.Send(c, "OnTriggerEnter", car.GetComponent<Collider>());
                break;
            case "wait":
                Wait(float.Parse(words[1]));
                return string.Empty;
            case "look":
                return string.Join(Environment.NewLine, World.ActiveObjects.Select(o =>
                    o.name + (o.GetComponent<Text>() is Text text ? ": " + text.text : string.Empty)));
            case "offline":
            case "online":
                Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                break;
            default:
                return "Unknown: " + line;
        }
        Wait(0.1f);
        return string.Empty;
    }
}
