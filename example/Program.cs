// The start: does the engine's part for the game's scripts in src/. It builds the objects that a scene
// would hold, sets what the scene would set, sends the engine's messages, presses the keys and prints
// what each script did. The tests build their scenes with the same methods.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scripts without the engine. Each helper builds an object with the components a
/// scene would give it, fills the script's fields, then sends Awake and Start by name. Main walks
/// one play-through: it presses inputs, runs frames, sends collision and trigger messages and
/// prints what each script changed. The active scene is the shared state: objects made after
/// LoadScene("cave") are its roots, so Frame and the boss count reach them. Each Press is followed
/// by Frame, which lets go of the keys.
/// </summary>
public static class Program
{
    /// <summary>
    /// Sends no Awake or Start, unlike Make, so it suits parts that only need to exist, such as
    /// text fields, dropdowns, images and bare colliders.
    /// </summary>
    public static T Part<T>(string tag = "Untagged") where T : Component, new() => new GameObject { tag = tag }.AddComponent<T>();

    // An object with the script T, an audio source and a collider, set up as the scene sets it, then
    // woken as the engine wakes it.
    public static T Make<T>(Action<T> setUp = null, string tag = "Untagged") where T : Component, new()
    {
        var script = Part<T>(tag);
        // Every made object gets an audio source and a collider, whether its script uses them or
        // not.
        script.gameObject.AddComponent<AudioSource>();
        script.gameObject.AddComponent<Collider2D>();
        // setUp runs before Awake, so fields the scene would fill are already in place when the
        // script first runs; a null setUp is skipped.
        setUp?.Invoke(script);
        script.gameObject.SendMessage("Awake");
        script.gameObject.SendMessage("Start");
        return script;
    }

    // Sets a field as the scene would, private [SerializeField] ones too.
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    public static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Wraps a collider as the other party of a collision, the argument that OnCollisionEnter2D
    /// receives.
    /// </summary>
    public static Collision2D Hit(Collider2D other) => new Collision2D { collider = other };

    // One frame: Update, and FixedUpdate when the frame has a fixed step, for each object in the scene,
    // then the keys pressed are let go.
    public static void Frame(bool fixedStep = true)
    {
        // Only the active scene's root objects are visited, so the boss made before the scene load
        // never gets Update.
        foreach (var go in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            go.SendMessage("Update");
            if (fixedStep)
                go.SendMessage("FixedUpdate");
        }
        // Runs after every object has had its messages, so all scripts in a frame see the same
        // keys; a key must be pressed again to count in a later frame.
        Input.EndFrame();
    }

    public static playerController Player() => Make<playerController>(p =>
    {
        // These components are added inside setUp, before Awake. The Animator is also kept in the
        // public field, so Main can read isJumping and isDashing from it.
        p.gameObject.AddComponent<Rigidbody2D>();
        p.animator = p.gameObject.AddComponent<Animator>();
        p.flapSound = Clip("flap");
        p.gameObject.AddComponent<sprintAnim>();
    }, "Player");

    /// <summary>
    /// Each of the four sounds gets its own clip of the same name, at volume 1 and pitch 1.
    /// </summary>
    public static AudioManager Audio() => Make<AudioManager>(m => m.sounds = new[] { "caveTheme", "horrorAmbience", "backOff", "windGust" }
        .Select(name => new Sound { name = name, clip = Clip(name), volume = 1, pitch = 1 }).ToArray());

    /// <summary>
    /// A name other than the four set by Audio makes Array.Find return null, and reading source
    /// then throws.
    /// </summary>
    public static bool Playing(AudioManager audio, string name) => Array.Find(audio.sounds, s => s.name == name).source.isPlaying;

    public static jumpManager Counter() => Make<jumpManager>(j => j.jumpText = Part<TextMeshProUGUI>());

    /// <summary>
    /// The bubble is given the counter's GameObject rather than the jumpManager, so the counter
    /// must exist first.
    /// </summary>
    public static test Bubble(jumpManager counter) => Make<test>(b => { b.jumpCounter = counter.gameObject; b.bubbleSound = Clip("bubble"); });

    /// <summary>
    /// customImage is not public, so it is filled by reflection through Set.
    /// </summary>
    public static UIAppear Sign(Image image) => Make<UIAppear>(u => { Set(u, "customImage", image); u.batVoice = Clip("batVoice"); });

    public static triggerBoss BossTrigger(GameObject spiderBoss, Vector3 place) => Make<triggerBoss>(t =>
    {
        t.spiderBoss = spiderBoss;
        // The spawner is a bare Transform. Only its position matters, and Main sets it to (12, 3,
        // 0).
        t.bossSpawner = Part<Transform>();
        t.bossSpawner.position = place;
    });

    public static DropdownSample Dropdowns(TextMeshProUGUI text, TMP_Dropdown without, TMP_Dropdown with) => Make<DropdownSample>(d =>
    {
        // These three fields are filled through Set, by reflection, as customImage is.
        Set(d, "text", text);
        Set(d, "dropdownWithoutPlaceholder", without);
        Set(d, "dropdownWithPlaceholder", with);
    });

    // Types the keys into an empty phone field, which hands each one to its validator.
    public static string Type(string keys)
    {
        string text = "";
        int pos = 0;
        var validator = new TMP_PhoneNumberValidator();
        foreach (char ch in keys)
            validator.Validate(ref text, ref pos, ch);
        return text;
    }

    public static void Main()
    {
        var spiderBoss = Part<spiderWalk>().gameObject; // the boss prefab: made before the scene loads, it stays outside it
        SceneManager.LoadScene("cave");
        Console.WriteLine("Cave music: the AudioManager starts");
        var audio = Audio();
        var player = Player();
        // The player's collider stands for the player in every later trigger and collision
        // message.
        var body = player.GetComponent<Collider2D>();
        var counter = Counter();
        var bubble = Bubble(counter);

        Input.Press("Horizontal", -1);
        // The press lasts only this frame, so the right press below starts from no horizontal
        // input.
        Frame();
        Console.WriteLine($"Move left: at {player.transform.position}, scale.x {player.transform.localScale.x}");
        Input.Press("Horizontal", 1);
        Frame();
        Console.WriteLine($"Move right: at {player.transform.position}, scale.x {player.transform.localScale.x}");

        Console.WriteLine("Jump:");
        Input.Press("Jump");
        Frame();
        Console.WriteLine($"  velocity {player.GetComponent<Rigidbody2D>().velocity}, isJumping {player.animator.GetBool("isJumping")}");
        // The Ground-tagged collider is made after the scene load, as the other party of the
        // landing.
        player.gameObject.SendMessage("OnCollisionEnter2D", Hit(Part<Collider2D>("Ground")));
        Console.WriteLine($"  on the ground: isJumping {player.animator.GetBool("isJumping")}");

        Input.Press(KeyCode.LeftShift);
        Frame();
        Console.Write($"Dash: Left Shift down, isDashing {player.animator.GetBool("isDashing")}; ");
        Input.Release(KeyCode.LeftShift);
        // Runs a frame with Left Shift released, so the second print shows isDashing after
        // release.
        Frame();
        Console.WriteLine($"up, isDashing {player.animator.GetBool("isDashing")}");

        Console.WriteLine("Boss: the player enters the boss trigger twice");
        var trigger = BossTrigger(spiderBoss, new Vector3(12, 3, 0));
        trigger.gameObject.SendMessage("OnTriggerEnter2D", body);
        trigger.gameObject.SendMessage("OnTriggerEnter2D", body);
        // Counting spiderWalk roots after two entries shows how many bosses the trigger made; the
        // boss made before the load is not a root, so it is never counted. If no boss was made,
        // bosses[0] throws.
        var bosses = SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.GetComponent<spiderWalk>() != null).ToArray();
        Console.WriteLine($"  {bosses.Length} spider boss at {bosses[0].transform.position}");

        var sun = Make<sunMovement>();
        sun.gameObject.SendMessage("OnCollisionEnter2D", Hit(body));
        Console.WriteLine($"Sun: after a collision, still in the scene {UnityEngine.Object.FindObjectOfType<sunMovement>() != null}");

        Console.WriteLine("Bat sign: the player enters");
        var image = Part<Image>();
        var sign = Sign(image);
        sign.gameObject.SendMessage("OnTriggerEnter2D", body);
        Console.Write($"  shown {image.enabled}; the player leaves: ");
        sign.gameObject.SendMessage("OnTriggerExit2D", body);
        Console.WriteLine($"shown {image.enabled}");

        Console.WriteLine("Trigger sounds: the player enters playVoice, then windGustSound");
        Make<playVoice>().gameObject.SendMessage("OnTriggerEnter2D", body);
        Make<windGustSound>().gameObject.SendMessage("OnTriggerEnter2D", body);

        Make<stopCaveMusic>();
        Console.WriteLine($"Cave music: stopCaveMusic loaded; caveTheme playing {Playing(audio, "caveTheme")}, horrorAmbience playing {Playing(audio, "horrorAmbience")}");

        Console.WriteLine("Woosh: Fire1 pressed");
        Make<wooshSound>(w => Set(w, "wooshSoundClip", Clip("woosh")));
        Input.Press("Fire1");
        Frame();

        Console.WriteLine($"Jump counter: {counter.jumps} jumps, shows \"{counter.jumpText.text}\"; the player enters the bubble");
        bubble.gameObject.SendMessage("OnTriggerEnter2D", body);
        Console.WriteLine($"  {counter.jumps} jumps, shows \"{counter.jumpText.text}\"");

        var text = Part<TextMeshProUGUI>();
        var without = Part<TMP_Dropdown>();
        var with = Part<TMP_Dropdown>();
        var dropdowns = Dropdowns(text, without, with);
        without.value = 2;
        with.value = 1;
        dropdowns.OnButtonClick();
        Console.WriteLine($"Dropdowns 2 and 1: \"{text.text.Replace("\n", " ")}\"");
        // -1 is the value that the printed line below calls no selection.
        with.value = -1;
        dropdowns.OnButtonClick();
        Console.WriteLine($"No selection: \"{text.text}\"");

        // 555x shows how the validator treats a non-digit after three digits.
        Console.WriteLine($"Phone field, 5551234567 typed: \"{Type("5551234567")}\"; 555x typed: \"{Type("555x")}\"");

        Console.WriteLine("Start game: the player touches the start block");
        Make<StartGame>().gameObject.SendMessage("OnCollisionEnter2D", Hit(body));
        // The scene name is read before ChangeScene runs, so this prints the scene in use before
        // the change.
        Console.WriteLine($"Change scene to menu, from a button in {SceneManager.GetActiveScene().name}");
        Make<sceneController>().ChangeScene("menu");
        Console.WriteLine($"  active scene: {SceneManager.GetActiveScene().name}");
    }
}
