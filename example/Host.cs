// The start, in the Unity player's place: builds the scenes and plays frames from standard input.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Load("Menu");
        string line;
        // Stops at end of input or once Application.Quit has raised the flag, which is checked
        // only after the quitting command's state has been printed.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    // Runs one command line and returns one line per active object.
    public static string Run(string line)
    {
        // "step N" and "hold N" play N frames, the latter with the mouse held; "touch A B" fakes a
        // contact between two objects; any other word is broadcast as a message name.
        string[] words = line.Split(' ');
        if (words[0] == "step" || words[0] == "hold")
        {
            // "step 0" plays no frame but still returns the state.
            for (int i = 0; i < int.Parse(words[1]); i++)
            {
                Frame(words[0] == "hold");
            }
        }
        else if (words[0] == "touch")
        {
            // Objects made without a tag have no Collider2D, so their partner receives null.
            GameObject a = Find(words[1]), b = Find(words[2]);
            a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
            b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
        }
        else
        {
            Send(words[0]);
            // A scene asked for by the handler is built at once, so the state returned is already
            // the new scene's.
            Load(SceneManager.asked);
        }
        // Each active object, in Live order, gives "name x y" plus " text T" for a label and "
        // velocity vx vy mass m" for a body, for example "Player 0 0 velocity 0 0 mass 1".
        string state = "";
        foreach (GameObject o in GameObject.Live.Where(o => o.activeSelf))
        {
            state += $"{o.name} {o.transform.position.x} {o.transform.position.y}";
            TextMeshProUGUI label = o.GetComponent<TextMeshProUGUI>();
            Rigidbody2D body = o.GetComponent<Rigidbody2D>();
            state += (label == null ? "" : " text " + label.text)
                    + (body == null ? "" : $" velocity {body.velocity.x} {body.velocity.y} mass {body.mass}")
                    + "\n";
        }
        return state;
    }

    public static GameObject Find(string name) => GameObject.Live.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Each frame lasts the fixed step of 0.02 s times timeScale; at timeScale 0 time stands still
    /// and FixedUpdate is skipped, but Update still runs.
    /// </summary>
    static void Frame(bool hold)
    {
        Input.held = hold;
        Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
        Time.time += Time.deltaTime;
        if (Time.timeScale != 0)
        {
            Send("FixedUpdate");
        }
        Send("Update");
        Load(SceneManager.asked);
    }

    /// <summary>
    /// Iterates a copy of Live, so objects made or destroyed by a handler don't disturb the loop:
    /// new ones miss this message, and removed ones still get it.
    /// </summary>
    static void Send(string message) => GameObject.Live.ToList().ForEach(o => o.SendMessage(message));

    // Drops the scene before, builds the one asked for and starts it.
    public static void Load(string scene)
    {
        // Null means nothing was asked for, and the current scene stays.
        if (scene == null)
        {
            return;
        }
        SceneManager.asked = null;
        GameObject.Live.Clear();
        if (scene == "Menu")
        {
            MainMenuManager menu = Make("Menu").AddComponent<MainMenuManager>();
            menu.main = Make("Main");
            menu.settings = Make("Settings", active: false);
            menu.howto = Make("HowToPanel", active: false);
            menu.HighScoretext = Make("HighScoreText").AddComponent<TextMeshProUGUI>();
            menu.slider = Make("Slider").AddComponent<Slider>();
        }
        else
        {
            GameObject camera = Make("Camera");
            CameraMovement scroll = camera.AddComponent<CameraMovement>();
            scroll.Speed = 2;
            GameObject body = Make("Player", 0, camera, "Player");
            body.AddComponent<Rigidbody2D>();
            PlayerMovement player = scroll.player = body.AddComponent<PlayerMovement>();
            player.PlayerVelocity = 0.5f;
            player.GameOverPanel = Make("GameOverPanel", active: false);

            BackgroundMovement background = camera.AddComponent<BackgroundMovement>();
            background.player = body;
            // 20 is also the gap between the two tiles, placed at x 0 and x 20.
            background.BckLength = 20;
            background.Prev_Background = Make("Background1", 0, null, "Background");
            background.Background = Make("Background2", 20, null, "Background");
            Make("Border", -10, camera, "Border").AddComponent<Border>();

            // The prefab is copied by the spawner but is not in the scene itself.
            GameObject obstacle = Make("Obstacle", 0, null, "Untagged");
            // Obstacle is added after the removal; Instantiate copies each component of this
            // object, so each spawned copy gets its own Obstacle.
            GameObject.Live.Remove(obstacle);
            obstacle.AddComponent<Obstacle>();
            Spawner spawner = Make("Spawner", 10, camera).AddComponent<Spawner>();
            spawner.player = player;
            spawner.obstacle = obstacle;
            spawner.minY = -3;
            spawner.maxY = 3;
            spawner.SpawnTime = 1;
            spawner.TimeBetweenSpawns = 2;

            Make("Extras", 5, null, "Untagged").AddComponent<Extras>().player = player;
            ScoreTracker score = camera.AddComponent<ScoreTracker>();
            score.player = player;
            score.Score_text = Make("ScoreText").AddComponent<TextMeshProUGUI>();
            score.HighScore_text = Make("HighScoreText").AddComponent<TextMeshProUGUI>();
            camera.AddComponent<Pause>().pause_canvas = Make("PauseCanvas", active: false);
        }
        // Start goes out only after all fields are wired, to every live object, inactive ones
        // included.
        Send("Start");
    }

    // Tagged objects take part in contacts.
    static GameObject Make(string name, float x = 0, GameObject parent = null, string tag = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        // The parent is set before the position, so the setter stores x as an offset: the border
        // at -10 stays ten units behind the camera as it scrolls.
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, 0, 0);
        o.tag = tag;
        o.SetActive(active);
        // Any non-null tag adds a collider, "Untagged" included, so the obstacle and Extras take
        // contacts while the camera, spawner and texts don't.
        if (tag != null)
        {
            o.AddComponent<Collider2D>();
        }
        return o;
    }
}
