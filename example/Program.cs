// Does Unity's part: builds the scenes, plays them and shows them.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scenes are built in code: each scene is a method that creates objects and wires their fields,
/// and Load registers these methods under scene names.
/// </summary>
public static class Program
{
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject made = new(name);
        (made.transform.position, made.transform.parent) = (new(x, y), parent?.transform);
        return made;
    }

    /// <summary>
    /// Returns the new component, not the object, so callers reach the object through .gameObject,
    /// as the obstacle below does.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, 0, 0, parent).AddComponent<T>();

    static void MainMenu()
    {
        Buttons buttons = Make<Buttons>("Buttons");
        GameObject menu = Make("Menu"), instructions = Make("Instructions");
        (buttons.Background, buttons.MainMenuGameObject, buttons.InstructionGameObject) = (Make("Background"), menu, instructions);
        (buttons.start, buttons.instruction, buttons.QuitButton, buttons.BackInstructions) = (Make<Button>("Play", menu), Make<Button>("Help", menu), Make<Button>("Quit", menu), Make<Button>("Back", instructions));
    }

    static void Timer()
    {
        // Box sizes come from localScale. This floor's top edge is at y -0.5, so a unit player at
        // y 0 has overlapY = 1 - 1 = 0: it counts as touching but is not pushed.
        Make("floor", 0, -1).AddComponent<BoxCollider2D>().transform.localScale = new(1000, 1, 1);
        GameObject player = Make("Player"), pause = Make("PauseMenu"), enemy = Make("Enemy", -4);
        player.AddComponent<BoxCollider2D>();
        Make("Sprite", 0, 0, player);
        Make("Paused", 0, 0, pause);
        // With 0.02 s frames, AnimationStart fires on the first Update after Play("Eating") and
        // AnimationEnd about fifty frames later.
        player.AddComponent<Animator>().clips["Eating"] = [(0, "AnimationStart"), (1, "AnimationEnd")];
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        (movement.body, movement.crunch, movement.energyBar, movement.YouDied, movement.PauseMenu, movement.juice) = (player.AddComponent<Rigidbody2D>(), player.AddComponent<AudioSource>(), Make<Slider>("Energy"), Make<Text>("YouDied"), pause.transform, Make<ParticleSystem>("juice"));
        movement.energyBar.value = 1;
        Make<Button>("Resume", pause);
        Make<Button>("Menu", pause);
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<Rigidbody2D>();
        EnemyMovement chase = enemy.AddComponent<EnemyMovement>();
        (chase.player, chase.speed, chase.timer) = (player.transform, 1, Make<Text>("Timer"));
        GameObject obstacle = Make<BoxCollider2D>("obstacle").gameObject;
        // The template is inactive, so it stays out of physics, Find and the dump until copies are
        // made.
        obstacle.SetActive(false);
        CameraScript camera = Make<CameraScript>("Camera");
        (camera.target, camera.obstacle, camera.spawners) = (player.transform, obstacle, [Make("Spawner", 10).transform, Make("Spawner", 10, 0.6f).transform]);
    }

    public static void Load()
    {
        (SceneManager.scenes["Main Menu"], SceneManager.scenes["Timer"], Application.quit) = (MainMenu, Timer, false);
        SceneManager.LoadScene("Main Menu");
    }

    public static string Run(string line)
    {
        string[] words = line.Split();
        // A leading number gives the frame count; otherwise one frame runs. For example, "10 Play
        // D" clicks Play once and then holds D for 10 frames.
        int frames = int.TryParse(words[0], out int count) ? count : 1;
        List<KeyCode> held = [];
        foreach (string word in words)
        {
            // Clicks happen once, before any frame runs, and only on an active object of that name
            // that has a Button.
            GameObject.Find(word)?.GetComponent<Button>()?.onClick.Invoke();
            // The name check rejects numbers, which Enum.TryParse also accepts: "6" parses to
            // LeftShift, but its name is not "6", so it is not held.
            if (Enum.TryParse(word, out KeyCode key) && Enum.GetName(key) == word)
            {
                held.Add(key);
            }
        }
        for (int frame = 0; frame < frames && !Application.quit; frame++)
        {
            // The same keys are held on every frame of a line, so GetKeyDown is true only on its
            // first frame.
            Input.Frame([.. held]);
        }
        // Prints one line for each active object: its name, its position and then its Text, or its
        // Slider value to at most four decimals.
        return string.Join("\n", UnityEngine.Object.FindObjectsOfType<Transform>().Select(shown => $"{shown.gameObject.name} {shown.position} {shown.GetComponent<Text>()?.text ?? shown.GetComponent<Slider>()?.value.ToString("0.####")}"));
    }

    public static void Main()
    {
        Load();
        // Starting with an empty line runs one frame and prints the first state; the loop ends at
        // end of input or after Quit.
        for (string line = ""; line != null && !Application.quit; line = Console.ReadLine())
        {
            Console.WriteLine(Run(line));
        }
    }
}
