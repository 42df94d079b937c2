// Plays Unity's part for the game's scripts: lays out the scene, feeds it the joystick, buttons, triggers
// and ad service as commands from standard input, one a line, runs frames, and prints the state after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;

static class Program
{
    static PlayerController player;
    static Text stars;
    static GameObject star;
    static GameObject[] hints;
    static Tutorial tutorial;
    static Store store;
    static Material water;
    static GerstnerDisplace displace;

    static AudioClip Sound(string name, float length) => new AudioClip { name = name, length = length };
    static AnimationClip Clip(string name, float length) => new AnimationClip { name = name, length = length };

    // The scene as Unity would load it, then its first frame.
    static void Layout()
    {
        stars = new GameObject("StarText").AddComponent<Text>();
        new GameObject("GameManager").AddComponent<MainGameUIManager>().starText = stars;

        GameObject soundObject = new GameObject("SoundManager");
        soundObject.AddComponent<AudioSource>();
        SoundManager sounds = soundObject.AddComponent<SoundManager>();
        sounds.soundToPlay = Sound("pickup", 0.5f);
        sounds.winClip = Sound("win", 2);
        sounds.splashClip = Sound("splash", 1);
        sounds.thudClip = Sound("thud", 0.5f);
        sounds.powerupClip = Sound("power", 1);

        GameObject musicObject = new GameObject("MusicManager");
        musicObject.AddComponent<AudioSource>();
        musicObject.AddComponent<MusicManager>().songs = new[] { Sound("song0", 3), Sound("song1", 4), Sound("song2", 5) };

        GameObject body = new GameObject("Player") { tag = "Player" };
        CapsuleCollider capsule = body.AddComponent<CapsuleCollider>();
        capsule.center = new Vector3(0, 1, 0);
        capsule.height = 2;
        body.AddComponent<Rigidbody>();
        body.AddComponent<Animation>();
        player = body.AddComponent<PlayerController>();
        player.activePlayer = body;
        player.speed = 2;
        player.idleAnimation = Clip("idle", 2);
        player.walkingAnimation = Clip("walk", 1);
        player.runningAnimation = Clip("run", 1);
        player.slidingAnimation = Clip("slide", 1);
        player.jumpAnimation = Clip("jump", 1);
        player.fallingAnimation = Clip("fall", 1);

        star = new GameObject("Star");
        star.AddComponent<Star>();
        star.transform.position = new Vector3(0, 1, 5);

        tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
        hints = new[] { "joystick", "immunity", "jump", "jumpText", "roll", "rollText" }.Select(name => new GameObject(name)).ToArray();
        foreach (GameObject hint in hints)
        {
            hint.SetActive(false);
        }
        tutorial.joystickTut = hints[0];
        tutorial.immunityTut = hints[1];
        tutorial.jumpTut = hints[2];
        tutorial.jumpText = hints[3];
        tutorial.rollTut = hints[4];
        tutorial.rollText = hints[5];
        tutorial.isJoystickTutorial = tutorial.isImmunityTutorial = tutorial.isJumpTutorial = tutorial.isRollTutorial = true;

        store = new GameObject("Store").AddComponent<Store>();

        GameObject waterObject = new GameObject("Water");
        water = waterObject.AddComponent<Renderer>().sharedMaterial = new Material();
        water.SetVector("WaveSpeed", new Vector4(3, 1, -2, 0));
        water.SetFloat("_WaveScale", 0.5f);
        waterObject.AddComponent<WaterBasic>();
        waterObject.AddComponent<WaterBase>();
        displace = waterObject.AddComponent<GerstnerDisplace>();

        PlayerLoop.RunFrame(1 / 60f);
    }

    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.sceneLoaded += scene => Layout();
        Layout();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.FirstOrDefault(), word = words.ElementAtOrDefault(1);
            bool isNumber = float.TryParse(word, out float number);
            Collider body = player.GetComponent<CapsuleCollider>();
            MusicManager music = GameObject.Find("MusicManager").GetComponent<MusicManager>();
            SoundManager sounds = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            switch (command)
            {
                case "x" when isNumber: player.xValue = number; break;
                case "jump": player.Jump(); break;
                case "slide": player.Slide(); break;
                case "land": player.MakePlayerIdle(); break;
                case "fall": player.isFalling = true; break;
                case "star": star.SendMessage("OnTriggerEnter", body); break;
                case "hint": tutorial.gameObject.SendMessage("OnTriggerEnter", body); break;
                case "pause": music.pauseMusic(); break;
                case "resume": music.resumeMusic(); break;
                case "next": music.changeMusic(); break;
                case "sound" when word == "play": sounds.playSound(); break;
                case "sound" when word == "win": sounds.playWinClip(); break;
                case "sound" when word == "splash": sounds.playSplashClip(); break;
                case "sound" when word == "thud": sounds.playThudClip(); break;
                case "sound" when word == "power": sounds.playPowerClip(); break;
                case "video": store.userCompletedChartboostVideo(); break;
                case "water" when word == "on": displace.enabled = true; break;
                case "water" when word == "off": displace.enabled = false; break;
                case "wait" when isNumber:
                    for (int frame = (int)MathF.Round(number * 60); frame > 0; frame--)
                    {
                        PlayerLoop.RunFrame(1 / 60f);
                    }
                    break;
                default: Console.WriteLine("unknown command: " + line); continue;
            }
            Print();
        }
    }

    static void Print()
    {
        Transform body = player.transform;
        Animation animation = player.GetComponent<Animation>();
        AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        AudioSource sound = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        var fields = typeof(PlayerController).GetFields().Select(field => (field.Name, value: field.GetValue(player))).ToArray();
        string flags = string.Join(",", fields.Where(field => field.value is true).Select(field => field.Name));
        string clip = fields.Select(field => field.value).OfType<AnimationClip>().FirstOrDefault(c => animation.IsPlaying(c.name))?.name;
        string shown = string.Join(",", hints.Where(hint => hint.activeSelf).Select(hint => hint.name));
        Vector4 wave = water.GetVector("_WaveOffset");
        Console.WriteLine(
            $"t={Time.time:0.00} scene={SceneManager.GetActiveScene().buildIndex} pos=({body.position.x:0.00},{body.position.y:0.00},{body.position.z:0.00}) yaw={body.localEulerAngles.y:0} " +
            $"flags={flags} clip={clip} height={player.GetComponent<CapsuleCollider>().height} stars={stars.text} " +
            $"song={music.clip?.name} {(music.isPlaying ? "playing" : "stopped")} sound={sound.clip?.name} {(sound.isPlaying ? "playing" : "stopped")} " +
            $"hints={shown} displacement={(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") ? "ON" : "OFF")} wave=({wave.x:0.00},{wave.y:0.00},{wave.z:0.00},{wave.w:0.00})");
    }
}
