// Plays the engine's part: builds each scene of the build from the game's own classes, wired as
// its scene file would wire them, and runs frames from the lines typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    static readonly string[] names = { "menu", "controls", "driving", "game over" };
    public int scene;
    readonly List<GameObject> objects = new();
    public GameObject car, camera, wheel, traffic, trigger, engine, turn, horn, music;
    public Dictionary<string, GameObject> others;
    public ParticleSystem exhaust;
    public Text hp;

    public Host()
    {
        Application.quitting = false;
        // Hold moves the held set into the previous one, so two empty calls clear both, and no key
        // from an earlier host in the same process counts as held, pressed or released.
        Input.Hold(new KeyCode[0]);
        Input.Hold(new KeyCode[0]);
        // The static index is reset to 0 too, so the first Run sees no change and does not load a
        // stale scene over the menu.
        Load(SceneManager.sceneBuildIndex = 0);
    }

    public static void Main()
    {
        var host = new Host();
        Console.WriteLine(host.Show());
        // Ends at the end of input or once a script has called Application.Quit.
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null;)
        {
            // Messages run through reflection, which wraps a script's exception, so
            // GetBaseException gives the inner message; a bad key name, a missing word or an
            // unknown object name ends only that line.
            try { Console.WriteLine(host.Run(line)); }
            catch (Exception e) { Console.WriteLine($"not understood: {line} ({e.GetBaseException().Message})"); }
        }
    }

    public string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The second word is sent as a message to every object, so "click Play" calls each
        // component's method named Play.
        if (words.FirstOrDefault() == "click")
            Send(words[1]);
        else if (words.FirstOrDefault() == "hit")
        {
            var other = others[words[1]];
            // The number is the impulse's Z, read with the invariant culture so that "1.5" parses
            // whatever the machine's locale.
            var impulse = new Vector3(0, 0, float.Parse(words[2], CultureInfo.InvariantCulture));
            // Both sides get OnCollisionEnter with the same impulse, the car first, each told the
            // other's object.
            car.SendMessage("OnCollisionEnter", new Collision { gameObject = other, impulse = impulse });
            other.SendMessage("OnCollisionEnter", new Collision { gameObject = car, impulse = impulse });
        }
        else if (line == "enter")
            trigger.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
        else
        {
            // A trailing integer is the frame count: "W A 25" runs 25 frames holding W and A, "50"
            // runs 50 with no keys, and an empty line runs one frame with none.
            int frames = words.Length > 0 && int.TryParse(words[^1], out var count) ? count : 1;
            // Every non-integer word is a key name, matched without regard to case; any integer
            // word is dropped, though only the last one sets the count.
            var keys = words.Where(word => !int.TryParse(word, out _)).Select(word => Enum.Parse<KeyCode>(word, true)).ToArray();
            for (int i = 0; i < frames; i++)
            {
                // The same keys are held in every frame, so GetKeyDown is true only in a line's
                // first frame, and only for keys not held at the end of the previous line.
                Input.Hold(keys);
                Send("FixedUpdate");
                Send("Update");
            }
        }
        // A scene asked for by a script loads only after all frames of the line have run.
        if (SceneManager.sceneBuildIndex != scene) Load(SceneManager.sceneBuildIndex);
        return Show();
    }

    public string Show()
    {
        var title = $"scene {scene} ({names[scene]})";
        if (scene != 2) return title;
        var crash = car.GetComponent<AudioSource>();
        var song = music.GetComponent<AudioSource>();
        return $"{title}: car {car.transform.position} heading {car.transform.rotation.eulerAngles.y:F0}, HP {hp.text}, camera {camera.transform.position}, " +
            $"engine {On(engine)}, turn {On(turn)}, horn {On(horn)}, crash {On(car)} {crash.volume:F2}, music {On(music)} {song.clip.name}, " +
            $"exhaust {(exhaust.isPlaying ? "on" : "off")}, wheel {WheelAngle():F0}, traffic {traffic.transform.position}";
    }

    // The angle about X by which the wheel has turned its up axis, 0..360.
    public float WheelAngle()
    {
        var up = wheel.transform.rotation * Vector3.up;
        // An up axis of (0, cos 100°, sin 100°) gives 100; one turned by -30 gives -30, and adding
        // 360 before the modulo makes it 330.
        return (MathF.Atan2(up.z, up.y) * 180 / MathF.PI + 360) % 360;
    }

    static string On(GameObject holder) => holder.GetComponent<AudioSource>().isPlaying ? "on" : "off";

    void Send(string message)
    {
        // Iterates a snapshot, so the list may change during the calls without breaking the loop;
        // objects are visited in creation order.
        foreach (var holder in objects.ToArray()) holder.SendMessage(message);
    }

    void Load(int index)
    {
        objects.Clear();
        scene = index;
        if (index == 0) Make().AddComponent<MENU>();
        if (index == 1) Make().AddComponent<Back>();
        if (index == 2) Drive();
        if (index == 3) Make().AddComponent<BackToMenu>();
        // Awake reaches every object before any Start, so each Start runs after all Awakes.
        Send("Awake");
        Send("Start");
        // Sent once, on load, and the stub prints what it draws.
        if (index == 2) Send("OnDrawGizmos");
    }

    void Drive()
    {
        car = Make("Porsche356");
        car.transform.localScale = new Vector3(2, 2, 2);
        car.AddComponent<Rigidbody>();
        var marker = Make();
        marker.transform.localPosition = new Vector3(0, -0.25f, 0.5f);
        car.AddComponent<CofM>().centerOfMassTransform = marker.transform;
        car.AddComponent<PlayerMovement>();
        // HPText is private, so reflection sets it; the Text sits on an object of its own and hp
        // keeps it for Show.
        Set(car.AddComponent<HPScript>(), "HPText", hp = Make().AddComponent<Text>());
        // This is the car's only AudioSource, so Show's GetComponent on the car reads the crash
        // sound.
        car.AddComponent<SoundOnCollision>().AudioSource = car.AddComponent<AudioSource>();
        car.AddComponent<ParticleSystemController>().pArticleSystem = exhaust = Make().AddComponent<ParticleSystem>();
        // The enter command hands this collider to the trigger.
        car.AddComponent<Collider>();
        (engine = Sound()).AddComponent<EngineSoundScript>().soundClip = Clip("engine");
        (turn = Sound()).AddComponent<SoundOfTurn>()._AudioClip = Clip("turn");
        (horn = Sound()).AddComponent<Horn>().soundClip = Clip("horn");
        (music = Sound()).AddComponent<MusicPlayer>().songs = new[] { Clip("song1"), Clip("song2"), Clip("song3") };
        (wheel = Make()).AddComponent<Rotation>();
        (camera = Make()).transform.position = new Vector3(0, 10, -30);
        Set(camera.AddComponent<CameraMovement>(), "Player", car.transform);
        (traffic = Make("Obstacle")).transform.position = new Vector3(0, 0, 30);
        traffic.AddComponent<OtherCars>();
        var turnTrigger = (trigger = Make()).AddComponent<Trigger1>();
        turnTrigger.player = car.transform;
        turnTrigger.rotationAngle = 90;
        // Names for the hit command; traffic is the moving object above, while obstacle is a
        // second object with the same tag and no script.
        others = new() { ["house"] = Make("House"), ["box"] = Make("Box"), ["obstacle"] = Make("Obstacle"), ["traffic"] = traffic };
    }

    GameObject Make(string tag = null)
    {
        // An object made without a tag has a null tag.
        var made = new GameObject { tag = tag };
        objects.Add(made);
        return made;
    }

    GameObject Sound()
    {
        var made = Make();
        made.AddComponent<AudioSource>();
        return made;
    }

    /// <summary>
    /// A clip holds only a name, which Show prints for the music.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Sets a [SerializeField] private field, as the scene file does.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
}
