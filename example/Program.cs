// The engine's part: builds the scenes, runs frames and prints the screen. A line: frames, then what
// is held (left right up down fire escape) and what physics reports: hit (each emitting gun's
// particle strikes an enemy every frame), crash (the player's trigger meets an enemy).
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Start();
        // Runs until Application.Quit sets the quit flag or the input ends, where ReadLine gives
        // null.
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start()
    {
        // LoadScene drops every object not marked DontDestroyOnLoad, then calls the builder at
        // that index: 0 builds the intro, 1 the level.
        SceneManager.scenes = new Action[] { Intro, Level };
        SceneManager.LoadScene(0);
    }

    static void Intro()
    {
        // AddComponent runs Awake at once, while Start waits for the first frame in which the
        // object is active.
        new GameObject("Scene Loader").AddComponent<SceneLoader>();
        new GameObject("Music Player").AddComponent<MusicPlayer>();
    }

    static void Level()
    {
        new GameObject("Music Player").AddComponent<MusicPlayer>();
        GameObject score = new GameObject("Score");
        score.AddComponent<Text>();
        score.AddComponent<ScoreBoard>();
        GameObject player = new GameObject("Player Ship");
        GameObject gun = new GameObject("Gun");
        gun.AddComponent<ParticleSystem>();
        GameObject explosion = new GameObject("Player Explosion");
        // Inactive objects are skipped by the frame loop and by every Find call until
        // SetActive(true).
        explosion.SetActive(false);
        // Parent is only a reference in the stub, so the children's positions are not combined
        // with the ship's.
        gun.transform.parent = explosion.transform.parent = player.transform;
        // Fields are filled after AddComponent, so Awake sees them unset, but Start, at the first
        // frame, sees them filled.
        Set(player.AddComponent<PlayerController>(), "bullets", new[] { gun });
        Set(player.AddComponent<CollisonHandler>(), "deathfx", explosion);
        GameObject enemyExplosion = new GameObject("Enemy Explosion");
        enemyExplosion.SetActive(false);
        enemyExplosion.AddComponent<DestroyOnDelay>();
        Transform effects = new GameObject("Effects").transform;
        for (int i = 1; i <= 2; i++)
        {
            Enemy enemy = new GameObject("Enemy " + i).AddComponent<Enemy>();
            enemy.transform.localPosition = new Vector3(i * 5, 0, 30);
            Set(enemy, "deathFX", enemyExplosion);
            Set(enemy, "parent", effects);
        }
    }

    // Fills a [SerializeField] field, as the engine's scene loading does.
    public static void Set(object component, string field, object value)
    {
        // Only non-public instance fields declared on the runtime type are found; a wrong name
        // makes GetField return null, so SetValue throws NullReferenceException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ');
        // A held opposite pair cancels: "left right" gives Horizontal 0, while "right up" gives
        // Horizontal 1 and Vertical 1.
        Input.axes["Horizontal"] = (words.Contains("right") ? 1 : 0) - (words.Contains("left") ? 1 : 0);
        Input.axes["Vertical"] = (words.Contains("up") ? 1 : 0) - (words.Contains("down") ? 1 : 0);
        Input.axes["Fire1"] = words.Contains("fire") ? 1 : 0;
        Input.keys = words.ToHashSet();
        // A first word that is not a whole number, as in an empty line, gives 0 frames, so only
        // the screen is printed.
        int.TryParse(words[0], out int frames);
        for (int frame = 0; frame < frames && !Application.quitRequested; frame++)
        {
            // Looked up every frame, since the frame before can remove objects or reload the
            // scene.
            PlayerController player = Object.FindObjectOfType<PlayerController>();
            Enemy enemy = Object.FindObjectOfType<Enemy>();
            Collider target = enemy?.GetComponent<Collider>();
            foreach (ParticleSystem gun in Object.FindObjectsOfType<ParticleSystem>())
            {
                // Hits reach only the first active enemy, and only when its collider is not a
                // trigger; a missing enemy or collider makes the test false.
                if (words.Contains("hit") && gun.emission.enabled && target?.isTrigger == false)
                {
                    enemy.SendMessage("OnParticleCollision", gun.gameObject);
                }
            }
            // A crash is sent once, on the line's first frame, and only when the player's collider
            // is a trigger.
            if (frame == 0 && words.Contains("crash") && target != null && player.GetComponent<Collider>()?.isTrigger == true)
            {
                player.SendMessage("OnTriggerEnter", target);
            }
            // Messages are sent before Frame, so each Update in this frame already sees them.
            PlayerLoop.Frame();
        }
        // Names of all active objects, in creation order.
        string screen = $"{Time.time:0.00}s: " + string.Join(", ", Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name));
        Transform ship = Object.FindObjectOfType<PlayerController>()?.transform;
        if (ship != null)
        {
            // The stub keeps angles as set, so a negative tilt prints as negative; the format
            // gives one decimal and prints zero as 0, never -0.
            Vector3 at = ship.localPosition, tilt = ship.localRotation.eulerAngles;
            bool firing = Object.FindObjectsOfType<ParticleSystem>().Any(g => g.emission.enabled);
            screen += $"\n  ship ({at.x:0.##}, {at.y:0.##}) pitch {tilt.x:0.#;-0.#;0} yaw {tilt.y:0.#;-0.#;0} roll {tilt.z:0.#;-0.#;0}, guns {(firing ? "on" : "off")}, score {Object.FindObjectOfType<Text>().text}";
        }
        return screen;
    }
}
