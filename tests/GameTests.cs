using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

// The engine stand-in's state is static, so every test is in this one class and they run one at a time.
public class GameTests
{
    public GameTests() => PlayerLoop.UnloadAll();

    static AnimationClip Clip(string name) => new AnimationClip { name = name, length = 1 };

    static PlayerController Player()
    {
        GameObject body = new GameObject("Player") { tag = "Player" };
        CapsuleCollider capsule = body.AddComponent<CapsuleCollider>();
        capsule.center = new Vector3(0, 1, 0);
        capsule.height = 2;
        body.AddComponent<Rigidbody>();
        body.AddComponent<Animation>();
        PlayerController player = body.AddComponent<PlayerController>();
        player.activePlayer = body;
        player.speed = 2;
        player.idleAnimation = Clip("idle");
        player.walkingAnimation = Clip("walk");
        player.runningAnimation = Clip("run");
        player.slidingAnimation = Clip("slide");
        player.jumpAnimation = Clip("jump");
        player.fallingAnimation = Clip("fall");
        PlayerLoop.RunFrame(0.1f);
        return player;
    }

    static void Frame(PlayerController player, float xValue)
    {
        player.xValue = xValue;
        PlayerLoop.RunFrame(0.1f);
    }

    static GameObject Manager<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject manager = new GameObject(name);
        manager.AddComponent<AudioSource>();
        manager.AddComponent<T>();
        return manager;
    }

    static AudioClip Sound(string name) => new AudioClip { name = name, length = 2 };

    [Fact]
    public void JoystickWalksRunsAndBacksUp()
    {
        PlayerController player = Player();
        Animation animation = player.GetComponent<Animation>();
        Assert.True(player.isIdle && animation.IsPlaying("idle"));
        Frame(player, 0.2f);
        Assert.True(player.isWalking && animation.IsPlaying("walk"));
        Assert.Equal(0.04, player.transform.position.z, 4);
        Frame(player, 0.5f);
        Assert.True(player.isRunning && !player.isWalking && animation.IsPlaying("run"));
        Assert.Equal(0.14, player.transform.position.z, 4);
        Frame(player, 0.3f);
        Assert.True(player.isWalking && !player.isRunning);
        Assert.Equal(0.2, player.transform.position.z, 4);
        Frame(player, -1);
        Assert.Equal(-0.3f, player.xValue);
        Assert.Equal(180, player.transform.localEulerAngles.y);
        Assert.True(player.isWalking && animation.IsPlaying("walk"));
        Assert.Equal(0.14, player.transform.position.z, 4);
        Frame(player, 0);
        Assert.True(player.isIdle && !player.isWalking && player.transform.localEulerAngles.y == 0);
    }

    [Fact]
    public void JumpDriftsAndWaitsForLanding()
    {
        PlayerController player = Player();
        Rigidbody body = player.GetComponent<Rigidbody>();
        player.Jump();
        Assert.Equal(30, body.velocity.y);
        Assert.True(player.GetComponent<Animation>().IsPlaying("jump"));
        Frame(player, 0.7f);
        Assert.Equal(0.2, player.transform.position.z, 4);
        Assert.True(player.isJumping && !player.isRunning);
        body.velocity = new Vector3();
        player.Jump();
        player.Slide();
        Assert.True(body.velocity.y == 0 && !player.isSliding);
        player.MakePlayerIdle();
        player.Jump();
        Assert.Equal(30, body.velocity.y);
    }

    [Fact]
    public void SlideShrinksTheCapsuleForTheClipsLength()
    {
        PlayerController player = Player();
        CapsuleCollider capsule = player.GetComponent<CapsuleCollider>();
        player.Slide();
        Assert.True(capsule.height == 1 && capsule.center.y == 0.5f && player.GetComponent<Animation>().IsPlaying("slide"));
        Frame(player, 0.5f);
        Assert.Equal(0.1, player.transform.position.z, 4);
        PlayerLoop.RunFrame(0.85f);
        Assert.True(player.isSliding && capsule.height == 1);
        PlayerLoop.RunFrame(0.1f);
        Assert.True(capsule.height == 2 && capsule.center.y == 1);
        Assert.True(player.isIdle && !player.isSliding && !player.isJumping && !player.isFalling);
    }

    [Fact]
    public void FallingDriftsSlowly()
    {
        PlayerController player = Player();
        player.isFalling = true;
        Frame(player, 0.5f);
        Assert.Equal(0.04, player.transform.position.z, 4);
        Assert.True(player.GetComponent<Animation>().IsPlaying("fall"));
    }

    [Fact]
    public void StarCountsOnceForThePlayer()
    {
        Collider player = Player().GetComponent<CapsuleCollider>();
        Text text = new GameObject("StarText").AddComponent<Text>();
        new GameObject("GameManager").AddComponent<MainGameUIManager>().starText = text;
        GameObject sounds = Manager<SoundManager>("SoundManager");
        sounds.GetComponent<SoundManager>().soundToPlay = Sound("pickup");
        GameObject star = new GameObject("Star");
        star.AddComponent<Star>();
        star.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        Assert.Null(text.text);
        star.SendMessage("OnTriggerEnter", player);
        star.SendMessage("OnTriggerEnter", player);
        Assert.Equal("1", text.text);
        Assert.True(sounds.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("pickup", sounds.GetComponent<AudioSource>().clip.name);
        PlayerLoop.RunFrame(0.1f);
        Assert.False(star);
    }

    [Fact]
    public void TutorialHintsShowOnceForThreeSeconds()
    {
        Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
        GameObject[] hints = new GameObject[6];
        for (int i = 0; i < hints.Length; i++)
        {
            hints[i] = new GameObject("hint" + i);
            hints[i].SetActive(false);
        }
        tutorial.joystickTut = hints[0];
        tutorial.immunityTut = hints[1];
        tutorial.jumpTut = hints[2];
        tutorial.jumpText = hints[3];
        tutorial.rollTut = hints[4];
        tutorial.rollText = hints[5];
        tutorial.isJoystickTutorial = tutorial.isImmunityTutorial = tutorial.isJumpTutorial = tutorial.isRollTutorial = true;
        Collider player = Player().GetComponent<CapsuleCollider>();
        tutorial.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.All(hints, hint => Assert.True(hint.activeSelf));
        PlayerLoop.RunFrame(2.7f);
        Assert.All(hints, hint => Assert.True(hint.activeSelf));
        PlayerLoop.RunFrame(0.4f);
        tutorial.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.All(hints, hint => Assert.False(hint.activeSelf));
    }

    [Fact]
    public void MusicLoopsChangesPausesAndSurvivesScenes()
    {
        GameObject manager = Manager<MusicManager>("MusicManager");
        MusicManager music = manager.GetComponent<MusicManager>();
        AudioSource source = manager.GetComponent<AudioSource>();
        music.songs = new[] { Sound("a"), Sound("b"), Sound("c") };
        PlayerLoop.RunFrame(0.1f);
        PlayerLoop.RunFrame(2.5f);
        Assert.True(source.isPlaying && source.clip == music.songs[0]);
        music.changeMusic();
        Assert.True(source.isPlaying && source.clip == music.songs[1]);
        music.changeMusic();
        music.changeMusic();
        Assert.True(music.currentSong == 0 && source.clip == music.songs[0]);
        music.pauseMusic();
        PlayerLoop.RunFrame(0.1f);
        Assert.False(source.isPlaying);
        music.resumeMusic();
        PlayerLoop.RunFrame(0.1f);
        Assert.True(source.isPlaying);
        SceneManager.LoadScene(1);
        Assert.False(Manager<MusicManager>("MusicManager"));
        PlayerLoop.RunFrame(0.1f);
        Assert.True(manager && source.isPlaying);
    }

    [Fact]
    public void SoundsShareOneSourceAndSurviveScenes()
    {
        GameObject manager = Manager<SoundManager>("SoundManager");
        SoundManager sounds = manager.GetComponent<SoundManager>();
        AudioSource source = manager.GetComponent<AudioSource>();
        sounds.soundToPlay = Sound("pickup");
        sounds.winClip = Sound("win");
        sounds.splashClip = Sound("splash");
        sounds.thudClip = Sound("thud");
        sounds.powerupClip = Sound("power");
        foreach ((Action play, AudioClip clip) in new (Action, AudioClip)[] { (sounds.playSound, sounds.soundToPlay),
            (sounds.playWinClip, sounds.winClip), (sounds.playSplashClip, sounds.splashClip),
            (sounds.playThudClip, sounds.thudClip), (sounds.playPowerClip, sounds.powerupClip) })
        {
            play();
            Assert.True(source.clip == clip && source.isPlaying);
        }
        SceneManager.LoadScene(1);
        Assert.False(Manager<SoundManager>("SoundManager"));
        Assert.True(manager);
    }

    [Fact]
    public void RewardedVideoLoadsSceneTwo()
    {
        GameObject music = Manager<MusicManager>("MusicManager");
        music.GetComponent<MusicManager>().songs = new[] { Sound("a") };
        GameObject sounds = Manager<SoundManager>("SoundManager");
        Store store = new GameObject("Store").AddComponent<Store>();
        PlayerLoop.RunFrame(0.1f);
        store.userCompletedChartboostVideo();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(!store && music && sounds);
    }

    [Fact]
    public void WaterScrollsItsWaves()
    {
        GameObject water = new GameObject("Water");
        water.AddComponent<WaterBasic>();
        PlayerLoop.RunFrame(1);
        Material material = water.AddComponent<Renderer>().sharedMaterial = new Material();
        material.SetVector("WaveSpeed", new Vector4(3, 1, -2, 0));
        material.SetFloat("_WaveScale", 0.5f);
        PlayerLoop.RunFrame(29);
        Vector4 offset = material.GetVector("_WaveOffset");
        Assert.Equal(0.25, offset.x, 4);
        Assert.Equal(0.75, offset.y, 4);
        Assert.Equal(0.5, offset.z, 4);
    }

    [Fact]
    public void DisplacementFollowsTheEnabledState()
    {
        GameObject water = new GameObject("Water");
        water.AddComponent<WaterBase>();
        GerstnerDisplace displace = water.AddComponent<GerstnerDisplace>();
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        displace.enabled = true;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
    }

    [Fact]
    public void MeshEditsLandAtUpdate()
    {
        Mesh mesh = new Mesh { vertices = new Vector3[1], normals = new Vector3[1] };
        MeshContainer container = new MeshContainer(mesh);
        container.vertices[0] = new Vector3(1, 2, 3);
        container.normals[0] = new Vector3(0, 1, 0);
        Assert.Equal(0, mesh.vertices[0].x);
        container.Update();
        Assert.True(mesh.vertices[0].z == 3 && mesh.normals[0].y == 1);
    }
}
