// The start: does the engine's part on the Unity stand-in. It loads the game's scene as Unity
// would, plays the first tutorial steps with touches and a hover, then runs game time until the
// tavern lamps come on.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

public class Scene
{
    public GameController game;
    public ExampleClass element;
    public SunMoon sun;
    public TavernLights tavern;
    /// <summary>
    /// The ten party Animators in spot order: party[i - 1] belongs to Spot i and shares its object
    /// with agent Agent i.
    /// </summary>
    public List<Animator> party = new List<Animator>();

    // Objects are built under an inactive root and their fields set, then the root is activated.
    public static Scene Load()
    {
        // Clears every object and coroutine, the frame count, time and touches, so the scene
        // starts at time 0 with nothing left from an earlier load.
        Host.Reset();
        Scene scene = new Scene();
        Transform root = new GameObject("Scene").transform;
        // Attach enables a script only when its object is active in the hierarchy, so while the
        // root is off no Awake or OnEnable runs before the fields below are filled.
        root.gameObject.SetActive(false);

        GameObject controller = Make("GameController", root);
        GameController game = scene.game = controller.AddComponent<GameController>();
        game.uIC = controller.AddComponent<UIController>();
        game.citizControl = controller.AddComponent<CitizenControl>();
        game.buildingControl = controller.AddComponent<BuildingControl>();
        game.Requirements = controller.AddComponent<Requirements>();
        game.Requirements.objectives.Add(Make("Objective", root).AddComponent<SingleObjective>());
        game.enemyControl = controller.AddComponent<EnemyControl>();
        for (int i = 0; i < 2; i++)
            game.enemyControl.enemies.Add(Citizen("Enemy", root, false));
        game.citizControl.SelectedCitizen = Citizen("Citizen", root, true);

        UIController ui = game.uIC;
        ui.ResourcesSection = Make("ResourcesSection", root);
        ui.MainButtonSection = Make("MainButtonSection", root);
        for (int i = 0; i < 7; i++)
            Make("Button" + i, ui.MainButtonSection.transform);
        ui.MiniMapIconsBackground = Make("MiniMapIconsBackground", root);
        ui.Tutorials = Make("Tutorials", root);
        for (int num = 1; num <= 7; num++)
        {
            // Only Tutorial1 starts active. Step num is child num - 1 of Tutorials, the index
            // UIController.TutorialEnd uses: TutorialEnd(3) reaches GetChild(2), which is
            // Tutorial3.
            GameObject step = Make("Tutorial" + num, ui.Tutorials.transform, num == 1);
            TutorialInput input = step.AddComponent<TutorialInput>();
            input.camTutorialNum = num;
            input.tutorialList = new List<GameObject>();
            for (int i = 0; i < 10; i++)
                input.tutorialList.Add(Make("Hint" + i, step.transform, i == 0));
        }
        scene.element = Make("Element", root).AddComponent<ExampleClass>();

        // The evening sun, turning towards the horizon.
        GameObject sun = Make("Sun", root);
        sun.transform.rotation = Quaternion.Euler(19.6f, 0, 0);
        game.SunLight = sun.AddComponent<Light>();
        scene.sun = sun.AddComponent<SunMoon>();
        // Dark blue at 0 to white at 1: Evaluate(0.5) gives (0.55, 0.55, 0.65).
        scene.sun.nightdayColor = new Gradient { colorKeys = new[] {
            new GradientColorKey(new Color(0.1f, 0.1f, 0.3f), 0), new GradientColorKey(Color.white, 1) } };
        Make("Main Camera", root).AddComponent<Camera>().gameObject.tag = "MainCamera";

        TavernLights tavern = scene.tavern = Make("Tavern", root).AddComponent<TavernLights>();
        tavern.Lamps = Make("Lamps", root, false);
        tavern.PartyPeople = Make("PartyPeople", root, false);
        tavern.partyPositionCenter = Make("Center", root).transform;
        for (int i = 1; i <= 10; i++)
        {
            Transform spot = Make("Spot" + i, root).transform;
            // Spot i sits 4 units from Center at i × 36° in the x-z plane; Center stays at the
            // origin, so Spot5 is about (-4, 0, 0).
            spot.position = tavern.partyPositionCenter.position
                + new Vector3((float)Math.Cos(i * Math.PI / 5), 0, (float)Math.Sin(i * Math.PI / 5)) * 4;
            GameObject citizen = Make("PartyCitizen" + i, tavern.PartyPeople.transform);
            scene.party.Add(citizen.AddComponent<Animator>());
            // GetField finds public fields only; if TavernLights has no public field of that
            // numbered name it returns null and SetValue throws, failing Load.
            typeof(TavernLights).GetField("partyPosition" + i).SetValue(tavern, spot);
            typeof(TavernLights).GetField("PartyCitizen" + i).SetValue(tavern, scene.party[i - 1]);
            typeof(TavernLights).GetField("Agent" + i).SetValue(tavern, citizen.AddComponent<NavMeshAgent>());
        }

        // Runs Awake once and OnEnable on each object now active in the hierarchy, parents first;
        // objects left inactive, such as the enemies and Lamps, wait until activated.
        root.gameObject.SetActive(true);
        return scene;
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Parented before SetActive: under the inactive root the object never counts as active in
        // the hierarchy, so SetActive here fires no Awake or OnEnable.
        made.transform.SetParent(parent);
        made.SetActive(active);
        return made;
    }

    static CitizenStats Citizen(string name, Transform parent, bool active)
    {
        GameObject citizen = Make(name, parent, active);
        citizen.tag = "Citizen";
        citizen.AddComponent<Collider>();
        citizen.AddComponent<NavMeshAgent>();
        CitizenStats stats = citizen.AddComponent<CitizenStats>();
        stats.isEnemy = name == "Enemy";
        return stats;
    }

    // The fingers on the screen for one frame; with no positions, every finger is lifted.
    public static void Fingers(TouchPhase phase, params Vector2[] positions)
    {
        // Each call is exactly one 0.02 s frame of touch input; the phase is ignored when no
        // positions are given.
        Input.touches = Array.ConvertAll(positions, p => new Touch { position = p, phase = phase });
        Host.Frame();
    }

    // The number of the tutorial step showing, 0 when none is.
    public int Showing()
    {
        Transform steps = game.uIC.Tutorials.transform;
        // Scans the steps in child order and returns the first one active in the hierarchy, so if
        // two are on, the lower-numbered child wins.
        for (int i = 0; i < steps.childCount; i++)
            if (steps.GetChild(i).gameObject.activeInHierarchy)
                return steps.GetChild(i).GetComponent<TutorialInput>().camTutorialNum;
        return 0;
    }

    static int Main()
    {
        Scene scene = Load();
        Console.WriteLine("Tutorial step showing: " + scene.Showing());
        Fingers(TouchPhase.Began, new Vector2(200, 500));
        Fingers(TouchPhase.Moved, new Vector2(800, 500));
        Fingers(TouchPhase.Ended);
        // 1.1 s is Math.Round(1.1 / 0.02) = 55 frames.
        Host.Run(1.1f);
        Console.WriteLine("After a one-finger swipe, step showing: " + scene.Showing());
        // The hover is delivered by calling the handler directly; no event system is involved.
        scene.element.OnPointerEnter(new PointerEventData());
        Host.Run(1.1f);
        Console.WriteLine("After a hover on the element, step showing: " + scene.Showing());
        Fingers(TouchPhase.Began, new Vector2(500, 500), new Vector2(900, 500));
        Fingers(TouchPhase.Moved, new Vector2(650, 500), new Vector2(750, 500));
        Fingers(TouchPhase.Ended);
        Host.Run(1.1f);
        Console.WriteLine("After a two-finger pinch, step showing: " + scene.Showing());

        Light sun = scene.game.SunLight;
        // Each pass runs 1500 frames; the 3600 s limit ends the loop after about 120 passes.
        while (!scene.tavern.Lamps.activeSelf && Time.time < 3600)
        {
            Host.Run(30);
            Console.WriteLine($"{Time.time:0} s: sun intensity {sun.intensity:0.0000}, lamps on: {scene.tavern.Lamps.activeSelf}");
        }
        int atSpots = 0;
        foreach (Animator citizen in scene.party)
        {
            NavMeshAgent agent = citizen.GetComponent<NavMeshAgent>();
            // Arrived means a path, within 1 unit of the spot and Walking false; GetBool gives
            // false for a name never set.
            if (agent.hasPath && agent.remainingDistance <= 1f && !citizen.GetBool("Walking"))
                atSpots++;
        }
        Console.WriteLine($"Party citizens at their spots: {atSpots} of {scene.party.Count}");
        return 0;
    }
}
