// The game's five levels, as the engine would load its scenes: each builds only the objects that the scripts
// look up by name or read from their public fields.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
    public static void Register()
    {
        // Each builder runs inside EngineHost.Load while it collects new behaviours, so Awake and
        // Main of every component added here wait until the whole level exists; fields set just
        // after AddComponent are therefore already in place when they run.
        EngineHost.Register("Main", () =>
        {
            GameObject menu = new GameObject("Menu");
            menu.AddComponent<MainPageGUI>();
            menu.AddComponent<globalFunctions>();
            // Eleven names, loaded in this order into every menu car's carspritses; a name with no
            // matching .png under Resources gives a null entry.
            string[] cars = { "miniCar3", "miniCar", "miniCar2", "americanMuscle", "japanPerfection", "germanPride", "miniBike", "americanBike", "dirtBike", "gpBike", "futureBike" };
            for (int i = 0; i < 3; i++)
            {
                movecar car = Add<movecar>("MenuCar" + i);
                // The cars stand at x = -10, -5 and 0 for i = 0, 1 and 2.
                car.transform.position = new Vector3(-10 + 5 * i, 0, 0);
                car.carspritses = cars.Select(name => Art("Cars/" + name)).ToArray();
            }
        });
        EngineHost.Register("Garage", () =>
        {
            GameObject garage = new GameObject("Garage");
            garage.AddComponent<garage>();
            garage.AddComponent<garageFunctions>();
            Texts("ChooseText", "Bank", "SpeedText", "HandlingText", "ScoreText");
        });
        EngineHost.Register("Classic", () =>
        {
            GameObject player = Race();
            player.AddComponent<movescript>().dessound = (AudioClip)Resources.Load("Audio/destroy");
            Add<CarSpawn>("CarSpawn");
            Canvases("Canvas", "PauseCanvas", "SettingsCanvas", "BtnCtrlCanvas");
        });
        EngineHost.Register("OneGap", () =>
        {
            GameObject player = Race();
            // With the player's 0.2 scale this box is 0.336 by 0.756 world units, against 0.2 by
            // 0.2 for the default 1 by 1 size.
            player.GetComponent<BoxCollider2D>().size = new Vector2(1.68f, 3.78f);
            player.AddComponent<ongapmove>().dessound = (AudioClip)Resources.Load("Audio/destroy");
            Add<onegapscript>("OneGap").transform.position = new Vector3(0, 7, 0);
            Canvases("CanvasPauseButton", "PauseCanvasOne", "SettingsCanvasOne", "BtnCtrlCanvasOne");
        });
        EngineHost.Register("GameOver", () =>
        {
            Add<gameoverscript>("GameOver");
            Texts("Points", "Distance");
        });
    }

    // What both races share: the player's car, the walls beside the three lanes (x = -0.66, 0, 0.66), the roads,
    // the cloud, the buttons' functions and the score.
    static GameObject Race()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, -4.15f, 0);
        player.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<BoxCollider2D>();
        // A contact needs one of its two boxes to have a Rigidbody2D, so this body lets the player
        // touch the walls, which have none.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        foreach (string wall in new[] { "LeftWall", "RightWall" })
        {
            GameObject side = new GameObject(wall) { tag = wall };
            // The walls' inner faces are at x = ±0.9, so a 0.2-wide player centred on an outer
            // lane (edge at 0.76) does not touch them.
            side.transform.position = new Vector3(wall == "LeftWall" ? -1.1f : 1.1f, 0, 0);
            side.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 20);
        }
        Sprite[] roads = { Art("Roads/road1"), Art("Roads/road2"), Art("Roads/road3") };
        GameObject road = new GameObject("Road"), road2 = new GameObject("Road2");
        road.AddComponent<SpriteRenderer>();
        road.AddComponent<roadmove>().terrainSprites = roads;
        // Road2 starts 10 units above Road, so the two are stacked one behind the other.
        road2.transform.position = new Vector3(0, 10, 0);
        road2.AddComponent<SpriteRenderer>();
        road2.AddComponent<road2move>().terrainSprites = roads;
        // An object with no components, there only to be found by its name.
        new GameObject("Cloud");
        // The player's car is set here, before the deferred Awake and Main of this globalFunctions
        // run.
        Add<globalFunctions>("Controls").car = player;
        Texts("Points", "Distance");
        return player;
    }

    static Sprite Art(string path) => (Sprite)Resources.Load(path, typeof(Sprite));

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static void Texts(params string[] names)
    {
        // Each Text starts empty and is printed under its object's name by Commands.Screen.
        foreach (string name in names) Add<Text>(name);
    }

    // The first is the race's pause button, the second the pause menu, the third the settings, the fourth the steering buttons.
    static void Canvases(params string[] names)
    {
        // Only the first and fourth canvases start enabled, e.g. Canvas and BtnCtrlCanvas in
        // Classic; Commands.Screen lists only enabled ones.
        for (int i = 0; i < names.Length; i++) Add<Canvas>(names[i]).enabled = i == 0 || i == 3;
    }
}
