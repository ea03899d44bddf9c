using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's host part: builds the objects of the "mainMenu" and "gamePlay" scenes when they
/// load, joined as the scenes join them, runs frames and sends the contacts a level needs.
/// </summary>
public static class Game
{
    /// <summary>
    /// The objects of the current scene that the scripts' fields point at, by field name.
    /// </summary>
    public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public static mainMenuGUI menu;
    public static playUI ui;
    public static PlayerCode player;
    public static GameObject bus;
    public static MapCanvasController minimap;

    /// <summary>
    /// The contacts that each level needs, in order; a passenger then walks to the bus ("larki").
    /// </summary>
    public static readonly string[][] stops =
    {
        new string[0],
        new[] { "point" },
        new[] { "pasngr1", "point" },
        new[] { "pasngr1", "pssngr2", "point" },
        new[] { "pasngr1", "pssngr3", "pssngr2", "point" },
        new[] { "fuel", "pasngr1", "pssngr3", "pssngr2", "point" },
        new[] { "pasngr1", "point" },
        new[] { "pasngr1", "point" },
        new[] { "pasngr1", "point" },
        new[] { "pasngr1", "pssngr3", "pssngr2", "point" },
        new[] { "fuel10", "pasngr1", "point" },
    };

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        objects.Clear();
        if (scene.name == "mainMenu")
        {
            menu = new GameObject("menu", typeof(AudioSource)).AddComponent<mainMenuGUI>();
            Fill(menu, "mainMenu", "mainMenuSound");
            objects["mainMenuSound"].AddComponent<AudioSource>();
        }
        if (scene.name == "gamePlay")
        {
            new GameObject("collisions", typeof(Text));
            new GameObject("timer", typeof(Text));
            bus = new GameObject("bus", typeof(Rigidbody), typeof(Collider), typeof(Renderer)) { tag = "Player" };
            bus.GetComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material(), new Material() };
            ui = new GameObject("ui", typeof(AudioSource)).AddComponent<playUI>();
            ui.Bus = bus;
            ui.levels = Enumerable.Range(0, 11).Select(i => new GameObject("level" + i)).ToArray();
            ui.posBus = Enumerable.Range(0, 11).Select(i => Place("start" + i, new Vector3(0, 0, 100 * i), 10 * i)).ToArray();
            ui.timerArray = Enumerable.Range(0, 11).Select(i => i * 60f).ToArray();
            Fill(ui, "rccCam");
            objects["sound"].AddComponent<AudioSource>();
            // The stops on the map: point1, pointlvl3_1, pL51, pl61 ..., off until playUI shows them.
            foreach (var stop in objects.Where(o => Regex.IsMatch(o.Key, "^p[oLl]")))
            {
                var marker = stop.Value.AddComponent<MapMarker>();
                marker.isActive = false;
                marker.markerImage = new GameObject(stop.Key + "Image", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
                stop.Value.transform.position = new Vector3(stop.Key.Length * 40, 0, 300);
            }
            player = bus.AddComponent<PlayerCode>();
            player.slidr = new GameObject("fuel", typeof(Slider)).GetComponent<Slider>();
            player.slidr.value = 2;
            Fill(player);
            bus.AddComponent<changeColor>();

            minimap = new GameObject("minimap").AddComponent<MapCanvasController>();
            minimap.playerTransform = bus.transform;
            minimap.innerMap = new GameObject("innerMap", typeof(RectTransform), typeof(Image)).AddComponent<InnerMap>();
            minimap.innerMap.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
            minimap.markerGroup = new GameObject("markerGroup", typeof(RectTransform)).AddComponent<MarkerGroup>();
            minimap.mapArrow = new GameObject("mapArrow", typeof(RectTransform), typeof(Image)).AddComponent<MapArrow>();
            minimap.markers = objects.Values.Select(o => o.GetComponent<MapMarker>()).Where(m => m).ToArray();
        }
    }

    /// <summary>
    /// Gives each GameObject field of the script that is still empty an object of the field's
    /// name, active only when it is named in "on".
    /// </summary>
    public static void Fill(object script, params string[] on)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null)
            {
                f.SetValue(script, objects[f.Name] = new GameObject(f.Name));
                objects[f.Name].SetActive(on.Contains(f.Name));
            }
    }

    public static GameObject Place(string name, Vector3 position, float yaw, params Type[] components)
    {
        var place = new GameObject(name, components);
        place.transform.position = position;
        place.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return place;
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
            Engine.Frame(0.02f);
    }

    /// <summary>
    /// A stop or passenger that the bus can touch: an object with the tag and a Collider.
    /// </summary>
    public static GameObject Stop(string tag, params Type[] components)
    {
        var stop = Place(tag, bus.transform.position, 90, components.Append(typeof(Collider)).ToArray());
        stop.tag = tag;
        return stop;
    }

    /// <summary>
    /// The physics' part: the bus enters the other object's trigger.
    /// </summary>
    public static void Touch(GameObject other) => bus.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    public static void Crash() => bus.SendMessage("OnCollisionEnter", new Collision(new GameObject("wall")));

    /// <summary>
    /// Drives the level as a player would: each stop in turn, each passenger walking back to the
    /// bus, then frames until the win panel opens.
    /// </summary>
    public static void Drive(int level, Action<string> show)
    {
        foreach (var tag in stops[level])
        {
            var walker = tag.Contains("ngr") ? Stop("larki", typeof(Animation), tag == "pssngr2" ? typeof(larkiAnimation1) : typeof(larkiAnimation)) : null;
            Touch(Stop(tag));
            Run(2);
            show("drive into \"" + tag + "\"");
            if (walker)
            {
                Touch(walker);
                Run(1);
                show("the passenger reaches the bus");
            }
        }
        for (int i = 0; i < 500 && !objects["WinPanel"].activeSelf; i++)
            Engine.Frame(0.02f);
        show("wait at the drop-off");
    }

    /// <summary>
    /// What a player would see.
    /// </summary>
    public static string Status()
    {
        if (SceneManager.GetActiveScene().name == "mainMenu")
            return $"menu shows: {Shown(k => !k.StartsWith("mainMenuS"))}; \"bus\" {PlayerPrefs.GetInt("bus")}, \"sound\" {PlayerPrefs.GetInt("sound")}";
        string text(string name) => GameObject.Find(name).GetComponent<Text>().text;
        var markers = minimap.markers.Where(m => m.isActive).Select(m => m.gameObject.name + " at " + m.markerImage.transform.localPosition);
        return $"crashes {text("collisions")}, timer {text("timer")}, fuel {player.slidr.value:0.0}, camera {Shown(k => k.StartsWith("cam") || k == "rccCam")}, "
            + $"map marker {string.Join(" ", markers)}, win {objects["WinPanel"].activeSelf}, lose {objects["losepanel"].activeSelf}, \"level\" {PlayerPrefs.GetInt("level")}";
    }

    static string Shown(Func<string, bool> which) => string.Join(" ", objects.Where(o => which(o.Key) && o.Value.activeSelf).Select(o => o.Key));
}
