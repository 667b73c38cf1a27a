// The start: does the engine's part. It builds the game's scene in code, with the values an
// inspector would set, and steps its frames for one command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Reads commands until standard input ends, when ReadLine returns null, and prints for each either
// the state line from Do or its "cannot follow" answer.
Game game = new Game();
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine(game.Do(line));
}

public class Game
{
    public GameResources Resources;
    public System_Plants Plants;
    public Transfer_CornCoins Market;
    public Wave_System Wave;
    public PauseGame Pause;
    public PlantEvent Field;
    /// <summary>
    /// Four workers and three enemies fill the sandbox's seven slots at the end of the constructor;
    /// a shorter array would throw there.
    /// </summary>
    public GameObject[] Workers = new GameObject[4];
    public GameObject[] Enemies = new GameObject[3];

    public Game()
    {
        // Clears the loop's object lists, so objects left from an earlier Game (each test builds
        // one) are not stepped with this scene; every GameObject made after this joins the new
        // scene.
        PlayerLoop.NewScene();
        // Fixed frames of 0.02 s, so "wait 1" runs 50 frames.
        Time.deltaTime = 0.02f;

        GameObject manager = new GameObject();
        Resources = manager.AddComponent<GameResources>();
        Resources.COINS = 100;
        Plants = manager.AddComponent<System_Plants>();
        Plants.GameRes = Resources;
        Plants.PlusCorn = 5;
        // The shop starts shown and the collect panel hidden; because Click refuses a button on a
        // hidden panel, only buy of the two works at first.
        Plants.Panel_Shop = NewObject(true);
        Plants.Panel_CollectPlants = NewObject(false);
        Market = manager.AddComponent<Transfer_CornCoins>();
        Market.GameRes = Resources;
        Market.txt_transfer = NewObject(true).AddComponent<Text>();

        Field = NewObject(true).AddComponent<PlantEvent>();
        Field.MaxTime = 60;
        Field.Plant_corn = NewObject(false);
        // A height of 0.59 is the plant's base, which the tests compare later heights against.
        Field.Plant_corn.transform.localScale = new Vector3(0.15f, 0.59f, 0.15f);

        Wave = manager.AddComponent<Wave_System>();
        Pause = manager.AddComponent<PauseGame>();
        Wave.slider_wave = NewObject(true).AddComponent<Slider>();
        Wave.slider_wave.value = 100;
        Wave.Time_slider = 2;
        Wave.Animals = NewObject(false);
        Wave.Player_obj = NewObject(false);
        Wave.Camera_obj = NewObject(true);
        Wave.Panel_Wave = NewObject(true);
        Wave.Panel_Wave.AddComponent<Animator>().enabled = false;
        Wave.FalseObjectList = new[] { Market.txt_transfer.gameObject, Field.gameObject };

        // Six points, 10 units apart along x (0, 10, ... 50), shared as one array by every
        // worker's Point_LIST.
        Transform[] points = new Transform[6];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = NewObject(true).transform;
            points[i].position = new Vector3(i * 10, 0, 0);
        }
        for (int i = 0; i < Workers.Length; i++)
        {
            // Workers start inactive, and the loop skips scripts on inactive objects, so nothing
            // on them runs until a sandbox key shows them.
            Workers[i] = NewObject(false);
            Workers[i].AddComponent<AI_Peasant>();
            Point_LIST patrol = Workers[i].AddComponent<Point_LIST>();
            patrol.Points = points;
            patrol.Peasant = Workers[i];
        }
        for (int i = 0; i < Enemies.Length; i++)
        {
            Enemies[i] = NewObject(false);
            Enemies[i].AddComponent<Time_false>().MaxTime = 5;
        }

        SandBox_Event sandbox = NewObject(true).AddComponent<SandBox_Event>();
        sandbox.Peasant1 = Workers[0];
        sandbox.Peasant2 = Workers[1];
        sandbox.Peasant3 = Workers[2];
        sandbox.Peasant4 = Workers[3];
        sandbox.Enemy1 = Enemies[0];
        sandbox.Enemy2 = Enemies[1];
        sandbox.Enemy3 = Enemies[2];
    }

    static GameObject NewObject(bool active)
    {
        GameObject obj = new GameObject();
        obj.SetActive(active);
        return obj;
    }

    // Follows one command and answers with the game's state, or with why it can't.
    public string Do(string line)
    {
        // RemoveEmptyEntries drops repeated spaces, so "wait   2" still has two words; any other
        // word count is refused.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length != 2)
        {
            return "cannot follow: " + line;
        }
        // The invariant culture makes the number parse with a dot on any machine; NaN fails the >=
        // 0 test and is refused.
        if (words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
        {
            // Rounds to the nearest frame count: 2.9 s gives 145 frames, while 0.005 s gives 0
            // frames, runs none and still returns the state.
            for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
            {
                PlayerLoop.Frame(null);
            }
        }
        else if (words[0] == "press" && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
        {
            // The key is held for this single frame only, which is the one frame in which
            // GetKeyDown reports it.
            PlayerLoop.Frame(key);
        }
        else if (words[0] == "click" && Click(words[1]))
        {
            // Click has already acted between frames; this frame lets the scripts react to it.
            PlayerLoop.Frame(null);
        }
        else
        {
            return "cannot follow: " + line;
        }
        return State();
    }

    // A button on a hidden panel can't be clicked.
    bool Click(string button)
    {
        if (button == "buy" && Plants.Panel_Shop.activeSelf)
        {
            Plants.BuyCorn();
        }
        else if (button == "collect" && Plants.Panel_CollectPlants.activeSelf)
        {
            Plants.Collect_Plants();
        }
        else if (button == "sell")
        {
            Market.OnTransfer();
        }
        else if (button == "well")
        {
            Plants.BuildWell();
        }
        else
        {
            return false;
        }
        return true;
    }

    public string State()
    {
        // GetComponent returns null once the worker's Point_LIST is gone, and State then prints
        // "free".
        Point_LIST patrol = Workers[0].GetComponent<Point_LIST>();
        Vector3 at = Workers[0].transform.position;
        // The invariant culture keeps decimal points as dots, and ReplaceLineEndings joins the raw
        // string's lines into one output line.
        return string.Create(CultureInfo.InvariantCulture, $"""
            coins={Resources.COINS} corn={Resources.CORN} market="{Market.txt_transfer.text}"
            shop={Shown(Plants.Panel_Shop)} collect={Shown(Plants.Panel_CollectPlants)} plant={Shown(Field.Plant_corn)}
            grown={Field.time_active:0.00}/{Field.MaxTime} height={Field.Plant_corn.transform.localScale.y:0.0000}
            wave={Wave.slider_wave.value} workers={string.Concat(Array.ConvertAll(Workers, Shown))}
            enemies={string.Concat(Array.ConvertAll(Enemies, Shown))} worker1={(patrol != null ? patrol.i : "free")}
            at={at.x:0.00},{at.z:0.00} player={Shown(Wave.Player_obj)} control={(Pause.onControlPlayer ? 1 : 0)}
            animals={Shown(Wave.Animals)} camera={Shown(Wave.Camera_obj)} cursor={Cursor.lockState}
            """).ReplaceLineEndings(" ");
    }

    /// <summary>
    /// Checks activeSelf alone, so the arrays print as digit strings, such as 1000 when only the
    /// first worker is shown.
    /// </summary>
    static int Shown(GameObject obj)
    {
        return obj.activeSelf ? 1 : 0;
    }
}
