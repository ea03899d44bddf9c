using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state (PlayerPrefs, PlayerCode's flags, the scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean engine, with the example's scene builder as the host.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        Game.objects.Clear();
        playUI.nextBtn = false;
        SceneManager.sceneLoaded += Game.Build;
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame(0.02f);
    }

    protected static void Play(int level)
    {
        PlayerPrefs.SetInt("lvl", level);
        Load("gamePlay");
    }

    protected static GameObject O(string name) => Game.objects[name];

    protected static string Label(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Whether the stop shows on the minimap.
    /// </summary>
    protected static bool Marker(string name) => O(name).GetComponent<MapMarker>().markerImage.enabled;

    protected static RigidbodyConstraints Constraints => Game.bus.GetComponent<Rigidbody>().constraints;

    /// <summary>
    /// A script on an object of its own, its GameObject fields filled, active when named in "on".
    /// </summary>
    protected static MonoBehaviour Script(System.Type type, params string[] on)
    {
        var script = new GameObject(type.Name, type).GetComponent<MonoBehaviour>();
        Game.Fill(script, on);
        Engine.Frame(0.02f);
        return script;
    }

    /// <summary>
    /// An object with the tag touches the script's object.
    /// </summary>
    protected static void Enter(MonoBehaviour script, string tag, string message = "OnTriggerEnter") =>
        script.gameObject.SendMessage(message, new GameObject(tag, typeof(Collider)) { tag = tag }.GetComponent<Collider>());

    protected static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
