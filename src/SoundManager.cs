/*
 * Keeps one sound-effect player alive across scene loads and uses a static instance as the
 * first-wins guard, the same way the music manager does. Each public play method assigns its clip
 * to the single attached AudioSource and starts it. Because all clips share that one source, a new
 * effect cuts off whichever clip was still playing.
 */
using UnityEngine;

public class SoundManager: MonoBehaviour 
{    
    private static SoundManager instance = null;

    public AudioClip soundToPlay;
    public AudioClip winClip;
    public AudioClip splashClip;
    public AudioClip thudClip;
    public AudioClip powerupClip;

    void Awake()
    {
        // The first instance to wake claims the slot; any later copy, such as one in a reloaded
        // scene, is destroyed at once, before its Start runs.
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad (this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void playSound()
    {
        gameObject.GetComponent<AudioSource>().clip = soundToPlay;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void playWinClip()
    {
        gameObject.GetComponent<AudioSource>().clip = winClip;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void playSplashClip()
    {
        gameObject.GetComponent<AudioSource>().clip = splashClip;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void playThudClip()
    {
        gameObject.GetComponent<AudioSource>().clip = thudClip;
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void playPowerClip()
    {
        gameObject.GetComponent<AudioSource>().clip = powerupClip;
        gameObject.GetComponent<AudioSource>().Play();
    }
}
